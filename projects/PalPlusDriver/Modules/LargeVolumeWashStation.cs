/*
 * Registers this module object as LargeVolumeWashStationDescription and exposes Type,
 * WashVialCount, MaxIndex and ChildNameZeroOffsetToParent as read-only properties. Each getter
 * reads a fixed key through DynamicModule.TryGetValue and returns null when the lookup fails.
 */
using System;

using Telbezo.Palplus.Integration;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObjectAttribute ( DriverModelObjectType.Module, "LargeVolumeWashStationDescription" )]
	public partial class LargeVolumeWashStation : DynamicModule, ITeachTarget, IWashStation, IMoveTarget, IWashSource, IWasteTarget
	{
		internal LargeVolumeWashStation ( ) : base ( ) { }
		public new static string TypeName 
		{
			get { return "LargeVolumeWashStationDescription" ; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			// Takes element 0 of the DriverModelObjectAttribute instances on this class. The
			// indexing throws IndexOutOfRangeException if none is found.
			get { return ( typeof (  LargeVolumeWashStation ) . GetCustomAttributes ( typeof (  DriverModelObjectAttribute ) , false ) [ 0 ] as DriverModelObjectAttribute ) ; }
		}

		public String Type 
		{
			get 
			{
				String value;
				if ( base . TryGetValue ( "Type" ,
					out value ) )
					return value ;
				return default(String ) ;
			}
		}

		public Int32? WashVialCount 
		{
			get 
			{
				Int32 value;
				if ( base . TryGetValue ( "WashVialCount" ,
					out value ) )
					return value ;
				return default(Int32? ) ;
			}
		}

		/// <summary>
		/// The new modifier hides an inherited MaxIndex. Code holding a DynamicModule reference
		/// reads the base member instead.
		/// </summary>
		public new Int32? MaxIndex 
		{
			get 
			{
				Int32 value;
				if ( base . TryGetValue ( "MaxIndex" ,
					out value ) )
					return value ;
				return default(Int32? ) ;
			}
		}

		/// <summary>
		/// This getter also uses new to hide an inherited member, so which value a caller sees
		/// depends on the static type of its reference.
		/// </summary>
		public new String ChildNameZeroOffsetToParent 
		{
			get 
			{
				String value;
				if ( base . TryGetValue ( "ChildNameZeroOffsetToParent" ,
					out value ) )
					return value ;
				return default(String ) ;
			}
		}

	}
}
