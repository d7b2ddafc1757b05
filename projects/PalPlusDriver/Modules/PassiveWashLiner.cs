/*
 * Registers this module object as PassiveWashLinerDescription and exposes its MaxIndex and Index
 * integers plus seven Quantity settings for distance, volume, tolerance, needle speeds and needle
 * depths. Each getter reads a fixed string key through DynamicModule.TryGetValue. A failed lookup
 * gives null for the integers and default(Quantity) for the Quantity values. The getters are
 * independent of one another, and no value is checked against another here.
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
	[DriverModelObjectAttribute ( DriverModelObjectType.Module, "PassiveWashLinerDescription" )]
	public partial class PassiveWashLiner : DynamicModule, IMoveTarget, IWashSource
	{
		internal PassiveWashLiner ( ) : base ( ) { }
		public new static string TypeName 
		{
			get { return "PassiveWashLinerDescription" ; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			// Takes element 0 of the DriverModelObjectAttribute instances on this class, which
			// throws IndexOutOfRangeException if none is present.
			get { return ( typeof (  PassiveWashLiner ) . GetCustomAttributes ( typeof (  DriverModelObjectAttribute ) , false ) [ 0 ] as DriverModelObjectAttribute ) ; }
		}
		/// <summary>
		/// The new modifier hides an inherited MaxIndex, so the result depends on the static type
		/// of the reference used to read it.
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
		/// Read under its own key with no bound applied; relating Index to MaxIndex is left to
		/// callers.
		/// </summary>
		public Int32? Index 
		{
			get 
			{
				Int32 value;
				if ( base . TryGetValue ( "Index" ,
					out value ) )
					return value ;
				return default(Int32? ) ;
			}
		}

		/// <summary>
		/// Returns default(Quantity), not null, when the key is absent, as every Quantity getter in
		/// this class does.
		/// </summary>
		public Quantity VoidDistance 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "VoidDistance" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

		public Quantity Volume 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "Volume" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

		public Quantity ZTolerance 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "ZTolerance" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

		public Quantity PenetrationSpeed 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "PenetrationSpeed" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

		public Quantity DepenetrationSpeed 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "DepenetrationSpeed" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

		/// <summary>
		/// MaxNdlPenetrDepth and DefNdlPenetrDepth are separate keys; this class does not derive
		/// one from the other or clamp the default depth to the maximum.
		/// </summary>
		public Quantity MaxNdlPenetrDepth 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "MaxNdlPenetrDepth" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

		public Quantity DefNdlPenetrDepth 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "DefNdlPenetrDepth" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

	}
}
