/*
 * Registers this module object as WashLinerDescription and exposes its indexing, flow, geometry,
 * needle motion and rinse settings as read-only properties. Each getter reads one fixed string key
 * through DynamicModule.TryGetValue. A failed lookup gives null for the integer getters and
 * default(Quantity) for the Quantity getters. Compared with the passive liner class, it adds
 * MaxFlowRate and the PreRinseLiner and PostRinseLiner integers.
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
	[DriverModelObjectAttribute ( DriverModelObjectType.Module, "WashLinerDescription" )]
	public partial class WashLiner : DynamicModule, IWashLiner, ITeachTarget, IMoveTarget, IWashSource
	{
		internal WashLiner ( ) : base ( ) { }
		public new static string TypeName 
		{
			get { return "WashLinerDescription" ; }
		}
		private static DriverModelObjectAttribute Metadata
		{
			// Takes element 0 of the DriverModelObjectAttribute instances on this class, which
			// throws IndexOutOfRangeException if there are none.
			get { return ( typeof (  WashLiner ) . GetCustomAttributes ( typeof (  DriverModelObjectAttribute ) , false ) [ 0 ] as DriverModelObjectAttribute ) ; }
		}
		/// <summary>
		/// The new modifier hides an inherited MaxIndex, so a DynamicModule-typed reference reads
		/// the base member instead.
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
		/// Returns default(Quantity) rather than null when no value is stored under MaxFlowRate.
		/// </summary>
		public Quantity MaxFlowRate 
		{
			get 
			{
				Quantity value;
				if ( base . TryGetValue ( "MaxFlowRate" ,
					out value ) )
					return value ;
				return default(Quantity ) ;
			}
		}

		/// <summary>
		/// Read independently of MaxIndex; no range check ties the two together here.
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
		/// The maximum and default penetration depths come from two separate keys, and neither
		/// getter limits or derives one from the other.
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

		/// <summary>
		/// PreRinseLiner and PostRinseLiner are plain integers read under their own keys. Null
		/// means the lookup failed, and the value is neither validated nor mapped to anything here.
		/// </summary>
		public Int32? PreRinseLiner 
		{
			get 
			{
				Int32 value;
				if ( base . TryGetValue ( "PreRinseLiner" ,
					out value ) )
					return value ;
				return default(Int32? ) ;
			}
		}

		public Int32? PostRinseLiner 
		{
			get 
			{
				Int32 value;
				if ( base . TryGetValue ( "PostRinseLiner" ,
					out value ) )
					return value ;
				return default(Int32? ) ;
			}
		}

	}
}
