/*
 * Registers this module object as LcMsWashStationDescription and exposes Type, WashVialCount and
 * MaxIndex as read-only properties. Each getter asks the DynamicModule base for the value under a
 * fixed key and returns null when the lookup fails.
 */
using System;

using Telbezo.Palplus.Integration;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObjectAttribute ( DriverModelObjectType.Module, "LcMsWashStationDescription" )]
	public partial class LcMsWashStation : DynamicModule, ILcMsWashStation, IWashStation, ITeachTarget, IMoveTarget, IWashSource, IWasteTarget
	{
		internal LcMsWashStation ( ) : base ( ) { }
		public new static string TypeName 
		{
			get { return "LcMsWashStationDescription" ; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			// Takes element 0 of the DriverModelObjectAttribute instances on this class, which
			// throws IndexOutOfRangeException if there are none.
			get { return ( typeof (  LcMsWashStation ) . GetCustomAttributes ( typeof (  DriverModelObjectAttribute ) , false ) [ 0 ] as DriverModelObjectAttribute ) ; }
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
		/// The new modifier hides an inherited MaxIndex, so reads through a base-typed reference
		/// skip this getter.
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

	}
}
