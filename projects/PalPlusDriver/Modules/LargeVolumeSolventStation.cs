/*
 * Registers this module object as LargeVolumeSolventStationDescription and exposes MaxIndex and
 * ChildNameZeroOffsetToParent as read-only values. Each value is fetched by a fixed key from the
 * DynamicModule base, and a failed lookup yields null for both.
 */
using System;

using Telbezo.Palplus.Integration;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObjectAttribute ( DriverModelObjectType.Module, "LargeVolumeSolventStationDescription" )]
	public partial class LargeVolumeSolventStation : DynamicModule, IMoveTarget, ITeachTarget
	{
		internal LargeVolumeSolventStation ( ) : base ( ) { }
		public new static string TypeName 
		{
			get { return "LargeVolumeSolventStationDescription" ; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			// Reads element 0 of this class's DriverModelObjectAttribute instances. If there are
			// none, the indexing throws IndexOutOfRangeException.
			get { return ( typeof (  LargeVolumeSolventStation ) . GetCustomAttributes ( typeof (  DriverModelObjectAttribute ) , false ) [ 0 ] as DriverModelObjectAttribute ) ; }
		}
		public Int32? MaxIndex 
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
		/// Returns the stored string as it is; a failed lookup gives null, not an empty string.
		/// </summary>
		public String ChildNameZeroOffsetToParent 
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
