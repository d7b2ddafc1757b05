/*
 * Registers this module object with the driver model under the type name ActiveWashCupDescription
 * and exposes MaxIndex, Type and WashVialCount as read-only properties. Each getter asks the
 * DynamicModule base for the value stored under a fixed string key and returns null when that
 * lookup fails, so callers must treat every result as optional.
 */
using System;

using Telbezo.Palplus.Integration;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	[DriverModelObjectAttribute ( DriverModelObjectType.Module, "ActiveWashCupDescription" )]
	public partial class ActiveWashCup : DynamicModule, ILcMsWashStation, IWashStation, ITeachTarget, IMoveTarget, IWashSource, IWasteTarget
	{
		/// <summary>
		/// The constructor is internal, so code outside this assembly cannot create the module with
		/// new.
		/// </summary>
		internal ActiveWashCup ( ) : base ( ) { }
		public new static string TypeName 
		{
			get { return "ActiveWashCupDescription" ; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			get { return ( typeof (  ActiveWashCup ) . GetCustomAttributes ( typeof (  DriverModelObjectAttribute ) , false ) [ 0 ] as DriverModelObjectAttribute ) ; }
		}
		/// <summary>
		/// The new modifier hides an inherited MaxIndex, so a caller holding a DynamicModule
		/// reference reaches the base member and not this getter.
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

	}
}
