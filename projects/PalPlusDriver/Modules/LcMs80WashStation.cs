/*
 * Registers this module object as LcMs80WashStationDescription and exposes Type, WashVialCount and
 * MaxIndex as read-only properties. Each getter reads a fixed string key from the DynamicModule
 * base and returns null when that key yields no value.
 */
using System;

using Telbezo.Palplus.Integration;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObjectAttribute ( DriverModelObjectType.Module, "LcMs80WashStationDescription" )]
	public partial class LcMs80WashStation : DynamicModule, ILcMsWashStation, IWashStation, ITeachTarget, IMoveTarget, IWashSource, IWasteTarget
	{
		internal LcMs80WashStation ( ) : base ( ) { }
		public new static string TypeName 
		{
			get { return "LcMs80WashStationDescription" ; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			// Reads element 0 of this class's DriverModelObjectAttribute instances, which throws
			// IndexOutOfRangeException if there are none.
			get { return ( typeof (  LcMs80WashStation ) . GetCustomAttributes ( typeof (  DriverModelObjectAttribute ) , false ) [ 0 ] as DriverModelObjectAttribute ) ; }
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
		/// The new modifier hides an inherited MaxIndex, so a DynamicModule-typed reference does
		/// not reach this getter.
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
