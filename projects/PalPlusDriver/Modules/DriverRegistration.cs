using System;
using System.Linq;
using System.Reflection;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
	/// <summary>
	/// Typed lookups of modules fitted to a tool. Each method returns the first child of the
	/// requested type, or null when the tool has none, so an extra module of the same type is never
	/// returned.
	/// </summary>
	public static class IToolExtension
	{
	    /// <summary>
		///  Returns the SyringeHeater module encapsulated by the containing object or <c>null</c>
		///  if no such object exists
		/// </summary>
		/// <param name="tool">The tool instance containing the module</param>
		/// <returns>The SyringeHeater module or <c>null</c></returns>
		/// <remarks> This method should be preferred over using <see cref="IModule.GetChildObject(String)" />
		/// directly as it provides additional type safety and may implement additional logic in the future
		/// </remarks>
		public static SyringeHeater GetSyringeHeater(this ITool tool)
		{
			// FirstOrDefault makes a tool without a syringe heater give null rather than throw, so
			// callers must check for null.
			return tool.GetChildObjects<SyringeHeater>().FirstOrDefault();
		}
		
		/// <summary>
		///  Returns the TrapHeater module encapsulated by the containing object or <c>null</c>
		///  if no such object exists
		/// </summary>
		/// <param name="tool">The tool instance containing the module</param>
		/// <returns>The TrapHeater module or <c>null</c></returns>
		/// <remarks> This method should be preferred over using <see cref="IModule.GetChildObject(String)" />
		/// directly as it provides additional type safety and may implement additional logic in the future
		/// </remarks>
		public static TrapHeater GetTrapHeater(this ITool tool)
		{
			// Returns null when no trap heater is fitted. If several are present, only the first
			// in child order is returned.
			return tool.GetChildObjects<TrapHeater>().FirstOrDefault();
		}
		
		/// <summary>
		///  Returns the SmartSyringe module encapsulated by the containing object or <c>null</c>
		///  if no such object exists
		/// </summary>
		/// <param name="tool">The tool instance containing the module</param>
		/// <returns>The SmartSyringe module or <c>null</c></returns>
		/// <remarks> This method should be preferred over using <see cref="IModule.GetChildObject(String)" />
		/// directly as it provides additional type safety and may implement additional logic in the future
		/// </remarks>
		public static SmartSyringe GetSmartSyringe(this ITool tool)
		{
			// Returns null when no smart syringe is fitted, so callers must check for null before
			// use.
			return tool.GetChildObjects<SmartSyringe>().FirstOrDefault();
		}
		
		/// <summary>
		///  Returns the SmartSpme module encapsulated by the containing object or <c>null</c>
		///  if no such object exists
		/// </summary>
		/// <param name="tool">The tool instance containing the module</param>
		/// <returns>The SmartSpme module or <c>null</c></returns>
		/// <remarks> This method should be preferred over using <see cref="IModule.GetChildObject(String)" />
		/// directly as it provides additional type safety and may implement additional logic in the future
		/// </remarks>
		public static SmartSpme GetSmartSpme(this ITool tool)
		{
			// Returns null when no smart SPME module is fitted.
			return tool.GetChildObjects<SmartSpme>().FirstOrDefault();
		}
		
		/// <summary>
		///  Returns the ToolSmartObject module encapsulated by the containing object or <c>null</c>
		///  if no such object exists
		/// </summary>
		/// <param name="tool">The tool instance containing the module</param>
		/// <returns>The ToolSmartObject module or <c>null</c></returns>
		/// <remarks> This method should be preferred over using <see cref="IModule.GetChildObject(String)" />
		/// directly as it provides additional type safety and may implement additional logic in the future
		/// </remarks>
		public static IToolSmartObject GetToolSmartObject(this ITool tool)
		{
			// Matches any child that implements IToolSmartObject, so it may return the same object
			// that GetSmartSyringe or GetSmartSpme finds.
			return tool.GetChildObjects<IToolSmartObject>().FirstOrDefault();
		}
	}
	
	/// <summary>
	/// <para>    Encapsulates the tool declared by DriverModelObject description 'AdapterLiquidD7_57Description' </para>
	/// <para> DriverModelObject documentation:  </para>
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module,"AdapterLiquidD7_57Description")]
	public class AdapterLiquidD7_57 : DynamicModule, IToolLiquid
	{
		/// <summary>
		/// The constructor is internal, so instances are created inside the driver and not by
		/// client code.
		/// </summary>
		internal AdapterLiquidD7_57()
		{
		}
		
		/// <summary>
		/// This text must stay equal to the description name in the class attribute, because both
		/// identify the same model object.
		/// </summary>
		public static string TypeName
		{
			get
			{
				return "AdapterLiquidD7_57Description";
			}
		}
		
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Reads the DriverModelObjectAttribute on this exact class, with inherit set to
				// false. Index 0 throws if the attribute is removed from the class declaration.
				return ((DriverModelObjectAttribute)(typeof(AdapterLiquidD7_57).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
			}
		}
		/// <summary>
		/// The numbers follow the stored NeedleGuideType integers, and they skip 5 to 9.
		/// Renumbering an option would change how stored values are interpreted.
		/// </summary>
		public enum NeedleGuideTypeOptions : int
		{
			/// <summary>
			/// <para> Not specified </para>
			/// </summary>
			NotSpecified = 0,
			/// <summary>
			/// <para> Magn. 10/20 mL </para>
			/// </summary>
			Magn10or20mL = 1,
			/// <summary>
			/// <para> Magn. 2 mL </para>
			/// </summary>
			Magn2mL = 2,
			/// <summary>
			/// <para> Foil Cutter </para>
			/// </summary>
			FoilCutter = 3,
			/// <summary>
			/// <para> Non-Magn. 2 mL </para>
			/// </summary>
			NonMagn2mL = 4,
			/// <summary>
			/// <para> Magn. 20 mL CPL </para>
			/// </summary>
			Magn20mL_Cpl = 10,
			/// <summary>
			/// <para> Magn. 40 mL CPL </para>
			/// </summary>
			Magn40mL_Cpl = 11,
			/// <summary>
			/// <para> Magn. 40 mL MW </para>
			/// </summary>
			MagnMw40mL = 12
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe volume </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.10 mm^3 </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Volume </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for volume: Volume </para>
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity value;
				// Each getter returns null when the named value is not found, so a missing setting
				// can be told apart from a default. The key string must match the model value name
				// exactly.
				if (this.TryGetValue("Volume", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe body length </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.000 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity Length
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("Length", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Type
		/// </summary>
		public string Type
		{
			get
			{
				string value;
				if (this.TryGetValue("Type", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Location
		/// </summary>
		public string Location
		{
			get
			{
				string value;
				if (this.TryGetValue("Location", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the needle length </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.00 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity NeedleLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("NeedleLength", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> ID	 </para>
		/// <para> Rank		 </para>
		/// <para> Kind	 </para>
		/// <para> Description </para>
		/// </summary>
		public string DisplayLocation
		{
			get
			{
				string value;
				if (this.TryGetValue("DisplayLocation", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Mounting Plate Thickness </para>
		/// <para> Thickness of the mounting plate </para>
		/// <para> Limitations: </para>
		/// <para> IsTemplateFixed=true </para>
		/// <para> ForceForUpdate=true </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for float: Float value </para>
		/// </summary>
		public Quantity MountingPlateThickness
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("MountingPlateThickness", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> SyringeAdapterD0Quantity </para>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe gauge </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 1.00 1/m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> LinearMassDensity </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for linearmassdensity: LinearMassDensity </para>
		/// </summary>
		public string Gauge
		{
			get
			{
				string value;
				// Gauge is read as a string here, even though the description speaks of a
				// quantity.
				if (this.TryGetValue("Gauge", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the stripper blade distance </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.0 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity ScaleLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("ScaleLength", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> This enum indicates the needle point style </para>
		/// <para> </para>
		/// <para> Default value(s): </para>
		/// <para> Conical </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// </summary>
		public string PointStyle
		{
			get
			{
				string value;
				if (this.TryGetValue("PointStyle", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get
			{
				// Requires NeedleGuideType to be set, because Enum.Parse throws ArgumentException
				// when the stored value is missing. An undefined number, such as 9, is still
				// returned as a cast value and is not rejected.
				return ((NeedleGuideTypeOptions)(Enum.Parse(typeof(NeedleGuideTypeOptions), this.NeedleGuideType.ToString())));
			}
		}
		
		/// <summary>
		/// <para> Defines the needle guide type </para>
		/// <para> 0 = NotSpecified </para>
		/// <para> 1 = Magn. 10/20 mL </para>
		/// <para> 2 = Magn. 2 mL </para>
		/// <para> 3 = Foil Cutter </para>
		/// <para> 4 = Non-Magn. 2 mL </para>
		/// <para> 10 = Magn. 20 mL CPL </para>
		/// <para> 11 = Magn. 40 mL CPL </para>
		/// <para> 12 = Magn. 40 mL MW </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for int32: Int32 integer </para>
		/// </summary>
		public int? NeedleGuideType
		{
			get
			{
				int value;
				// The stored value is an Int32, and it stays null when it is absent. Use
				// NeedleGuideType_Enum only when this is non-null.
				if (this.TryGetValue("NeedleGuideType", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Syringe type
		/// </summary>
		public IModuleReference SyringeType
		{
			get
			{
				IModuleReference value;
				// The result is a reference to another module, not the module itself, and it is
				// null when not configured.
				if (this.TryGetValue("SyringeType", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		public Quantity InstrumentLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("InstrumentLength", out value))
				{
					return value;
				}
				return null;
			}
		}
	}
	
	/// <summary>
	/// <para>    Encapsulates the tool declared by DriverModelObject description 'AdapterLiquidD7_85Description' </para>
	/// <para> DriverModelObject documentation:  </para>
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module,"AdapterLiquidD7_85Description")]
	public class AdapterLiquidD7_85 : DynamicModule, IToolLiquid
	{
		/// <summary>
		/// The constructor is internal, so instances are created only within the driver.
		/// </summary>
		internal AdapterLiquidD7_85()
		{
		}
		
		/// <summary>
		/// This text must match the attribute's description name exactly.
		/// </summary>
		public static string TypeName
		{
			get
			{
				return "AdapterLiquidD7_85Description";
			}
		}
		
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Index 0 relies on the attribute declared on this class, and it throws
				// IndexOutOfRangeException if the attribute is absent.
				return ((DriverModelObjectAttribute)(typeof(AdapterLiquidD7_85).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
			}
		}
		/// <summary>
		/// These values must mirror the stored integers, including the gap between 4 and 10.
		/// </summary>
		public enum NeedleGuideTypeOptions : int
		{
			/// <summary>
			/// <para> Not specified </para>
			/// </summary>
			NotSpecified = 0,
			/// <summary>
			/// <para> Magn. 10/20 mL </para>
			/// </summary>
			Magn10or20mL = 1,
			/// <summary>
			/// <para> Magn. 2 mL </para>
			/// </summary>
			Magn2mL = 2,
			/// <summary>
			/// <para> Foil Cutter </para>
			/// </summary>
			FoilCutter = 3,
			/// <summary>
			/// <para> Non-Magn. 2 mL </para>
			/// </summary>
			NonMagn2mL = 4,
			/// <summary>
			/// <para> Magn. 20 mL CPL </para>
			/// </summary>
			Magn20mL_Cpl = 10,
			/// <summary>
			/// <para> Magn. 40 mL CPL </para>
			/// </summary>
			Magn40mL_Cpl = 11,
			/// <summary>
			/// <para> Magn. 40 mL MW </para>
			/// </summary>
			MagnMw40mL = 12
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe volume </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.10 mm^3 </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Volume </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for volume: Volume </para>
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity value;
				// Returns null when the value is absent. The key text must match the model name.
				if (this.TryGetValue("Volume", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe body length </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.000 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity Length
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("Length", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Type
		/// </summary>
		public string Type
		{
			get
			{
				string value;
				if (this.TryGetValue("Type", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Location
		/// </summary>
		public string Location
		{
			get
			{
				string value;
				if (this.TryGetValue("Location", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the needle length </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.00 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity NeedleLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("NeedleLength", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> ID	 </para>
		/// <para> Rank		 </para>
		/// <para> Kind	 </para>
		/// <para> Description </para>
		/// </summary>
		public string DisplayLocation
		{
			get
			{
				string value;
				if (this.TryGetValue("DisplayLocation", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Mounting Plate Thickness </para>
		/// <para> Thickness of the mounting plate </para>
		/// <para> Limitations: </para>
		/// <para> IsTemplateFixed=true </para>
		/// <para> ForceForUpdate=true </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for float: Float value </para>
		/// </summary>
		public Quantity MountingPlateThickness
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("MountingPlateThickness", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> SyringeAdapterD0Quantity </para>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe gauge </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 1.00 1/m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> LinearMassDensity </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for linearmassdensity: LinearMassDensity </para>
		/// </summary>
		public string Gauge
		{
			get
			{
				string value;
				if (this.TryGetValue("Gauge", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the stripper blade distance </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.0 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity ScaleLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("ScaleLength", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> This enum indicates the needle point style </para>
		/// <para> </para>
		/// <para> Default value(s): </para>
		/// <para> Conical </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// </summary>
		public string PointStyle
		{
			get
			{
				string value;
				if (this.TryGetValue("PointStyle", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get
			{
				// Requires NeedleGuideType to be set, because Enum.Parse throws ArgumentException
				// when the stored value is missing. An undefined number, such as 5, is still
				// returned as a cast value.
				return ((NeedleGuideTypeOptions)(Enum.Parse(typeof(NeedleGuideTypeOptions), this.NeedleGuideType.ToString())));
			}
		}
		
		/// <summary>
		/// <para> Defines the needle guide type </para>
		/// <para> 0 = NotSpecified </para>
		/// <para> 1 = Magn. 10/20 mL </para>
		/// <para> 2 = Magn. 2 mL </para>
		/// <para> 3 = Foil Cutter </para>
		/// <para> 4 = Non-Magn. 2 mL </para>
		/// <para> 10 = Magn. 20 mL CPL </para>
		/// <para> 11 = Magn. 40 mL CPL </para>
		/// <para> 12 = Magn. 40 mL MW </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for int32: Int32 integer </para>
		/// </summary>
		public int? NeedleGuideType
		{
			get
			{
				int value;
				if (this.TryGetValue("NeedleGuideType", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Syringe type
		/// </summary>
		public IModuleReference SyringeType
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue("SyringeType", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		public Quantity InstrumentLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("InstrumentLength", out value))
				{
					return value;
				}
				return null;
			}
		}
	}
	
	/// <summary>
	/// <para>    Encapsulates the tool declared by DriverModelObject description 'AdapterLiquidD8_57Description' </para>
	/// <para> DriverModelObject documentation:  </para>
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module,"AdapterLiquidD8_57Description")]
	public class AdapterLiquidD8_57 : DynamicModule, IToolLiquid
	{
		/// <summary>
		/// The constructor is internal, so instances are created by the driver.
		/// </summary>
		internal AdapterLiquidD8_57()
		{
		}
		
		/// <summary>
		/// This text must match the attribute's description name.
		/// </summary>
		public static string TypeName
		{
			get
			{
				return "AdapterLiquidD8_57Description";
			}
		}
		
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Index 0 throws if the class-level attribute is removed.
				return ((DriverModelObjectAttribute)(typeof(AdapterLiquidD8_57).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
			}
		}
		/// <summary>
		/// These values correspond to the stored integers, and 5 to 9 are unused.
		/// </summary>
		public enum NeedleGuideTypeOptions : int
		{
			/// <summary>
			/// <para> Not specified </para>
			/// </summary>
			NotSpecified = 0,
			/// <summary>
			/// <para> Magn. 10/20 mL </para>
			/// </summary>
			Magn10or20mL = 1,
			/// <summary>
			/// <para> Magn. 2 mL </para>
			/// </summary>
			Magn2mL = 2,
			/// <summary>
			/// <para> Foil Cutter </para>
			/// </summary>
			FoilCutter = 3,
			/// <summary>
			/// <para> Non-Magn. 2 mL </para>
			/// </summary>
			NonMagn2mL = 4,
			/// <summary>
			/// <para> Magn. 20 mL CPL </para>
			/// </summary>
			Magn20mL_Cpl = 10,
			/// <summary>
			/// <para> Magn. 40 mL CPL </para>
			/// </summary>
			Magn40mL_Cpl = 11,
			/// <summary>
			/// <para> Magn. 40 mL MW </para>
			/// </summary>
			MagnMw40mL = 12
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe volume </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.10 mm^3 </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Volume </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for volume: Volume </para>
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("Volume", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe body length </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.000 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity Length
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("Length", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Type
		/// </summary>
		public string Type
		{
			get
			{
				string value;
				if (this.TryGetValue("Type", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Location
		/// </summary>
		public string Location
		{
			get
			{
				string value;
				if (this.TryGetValue("Location", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the needle length </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.00 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity NeedleLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("NeedleLength", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> ID	 </para>
		/// <para> Rank		 </para>
		/// <para> Kind	 </para>
		/// <para> Description </para>
		/// </summary>
		public string DisplayLocation
		{
			get
			{
				string value;
				if (this.TryGetValue("DisplayLocation", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Mounting Plate Thickness </para>
		/// <para> Thickness of the mounting plate </para>
		/// <para> Limitations: </para>
		/// <para> IsTemplateFixed=true </para>
		/// <para> ForceForUpdate=true </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for float: Float value </para>
		/// </summary>
		public Quantity MountingPlateThickness
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("MountingPlateThickness", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> SyringeAdapterD0Quantity </para>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe gauge </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 1.00 1/m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> LinearMassDensity </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for linearmassdensity: LinearMassDensity </para>
		/// </summary>
		public string Gauge
		{
			get
			{
				string value;
				if (this.TryGetValue("Gauge", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the stripper blade distance </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.0 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity ScaleLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("ScaleLength", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> This enum indicates the needle point style </para>
		/// <para> </para>
		/// <para> Default value(s): </para>
		/// <para> Conical </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// </summary>
		public string PointStyle
		{
			get
			{
				string value;
				if (this.TryGetValue("PointStyle", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get
			{
				// Requires NeedleGuideType to be set, because Enum.Parse throws ArgumentException
				// when the stored value is missing. A stored number outside the listed options,
				// such as 7, still parses and is returned as an undefined enum value.
				return ((NeedleGuideTypeOptions)(Enum.Parse(typeof(NeedleGuideTypeOptions), this.NeedleGuideType.ToString())));
			}
		}
		
		/// <summary>
		/// <para> Defines the needle guide type </para>
		/// <para> 0 = NotSpecified </para>
		/// <para> 1 = Magn. 10/20 mL </para>
		/// <para> 2 = Magn. 2 mL </para>
		/// <para> 3 = Foil Cutter </para>
		/// <para> 4 = Non-Magn. 2 mL </para>
		/// <para> 10 = Magn. 20 mL CPL </para>
		/// <para> 11 = Magn. 40 mL CPL </para>
		/// <para> 12 = Magn. 40 mL MW </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for int32: Int32 integer </para>
		/// </summary>
		public int? NeedleGuideType
		{
			get
			{
				int value;
				if (this.TryGetValue("NeedleGuideType", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Syringe type
		/// </summary>
		public IModuleReference SyringeType
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue("SyringeType", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		public Quantity InstrumentLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("InstrumentLength", out value))
				{
					return value;
				}
				return null;
			}
		}
	}
	
	/// <summary>
	/// <para>    Encapsulates the tool declared by DriverModelObject description 'AdapterLiquidD8_85Description' </para>
	/// <para> DriverModelObject documentation:  </para>
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module,"AdapterLiquidD8_85Description")]
	public class AdapterLiquidD8_85 : DynamicModule, IToolLiquid
	{
		/// <summary>
		/// The constructor is internal, so instances are created by the driver.
		/// </summary>
		internal AdapterLiquidD8_85()
		{
		}
		
		/// <summary>
		/// This text must match the attribute's description name.
		/// </summary>
		public static string TypeName
		{
			get
			{
				return "AdapterLiquidD8_85Description";
			}
		}
		
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Index 0 throws if the class-level attribute is removed.
				return ((DriverModelObjectAttribute)(typeof(AdapterLiquidD8_85).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
			}
		}
		/// <summary>
		/// These values correspond to the stored integers, and 5 to 9 are unused.
		/// </summary>
		public enum NeedleGuideTypeOptions : int
		{
			/// <summary>
			/// <para> Not specified </para>
			/// </summary>
			NotSpecified = 0,
			/// <summary>
			/// <para> Magn. 10/20 mL </para>
			/// </summary>
			Magn10or20mL = 1,
			/// <summary>
			/// <para> Magn. 2 mL </para>
			/// </summary>
			Magn2mL = 2,
			/// <summary>
			/// <para> Foil Cutter </para>
			/// </summary>
			FoilCutter = 3,
			/// <summary>
			/// <para> Non-Magn. 2 mL </para>
			/// </summary>
			NonMagn2mL = 4,
			/// <summary>
			/// <para> Magn. 20 mL CPL </para>
			/// </summary>
			Magn20mL_Cpl = 10,
			/// <summary>
			/// <para> Magn. 40 mL CPL </para>
			/// </summary>
			Magn40mL_Cpl = 11,
			/// <summary>
			/// <para> Magn. 40 mL MW </para>
			/// </summary>
			MagnMw40mL = 12
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe volume </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.10 mm^3 </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Volume </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for volume: Volume </para>
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("Volume", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe body length </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.000 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity Length
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("Length", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Type
		/// </summary>
		public string Type
		{
			get
			{
				string value;
				if (this.TryGetValue("Type", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Location
		/// </summary>
		public string Location
		{
			get
			{
				string value;
				if (this.TryGetValue("Location", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the needle length </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.00 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity NeedleLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("NeedleLength", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> ID	 </para>
		/// <para> Rank		 </para>
		/// <para> Kind	 </para>
		/// <para> Description </para>
		/// </summary>
		public string DisplayLocation
		{
			get
			{
				string value;
				if (this.TryGetValue("DisplayLocation", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Mounting Plate Thickness </para>
		/// <para> Thickness of the mounting plate </para>
		/// <para> Limitations: </para>
		/// <para> IsTemplateFixed=true </para>
		/// <para> ForceForUpdate=true </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for float: Float value </para>
		/// </summary>
		public Quantity MountingPlateThickness
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("MountingPlateThickness", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> SyringeAdapterD0Quantity </para>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe gauge </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 1.00 1/m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> LinearMassDensity </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for linearmassdensity: LinearMassDensity </para>
		/// </summary>
		public string Gauge
		{
			get
			{
				string value;
				if (this.TryGetValue("Gauge", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the stripper blade distance </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.0 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity ScaleLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("ScaleLength", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> This enum indicates the needle point style </para>
		/// <para> </para>
		/// <para> Default value(s): </para>
		/// <para> Conical </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// </summary>
		public string PointStyle
		{
			get
			{
				string value;
				if (this.TryGetValue("PointStyle", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get
			{
				// Requires NeedleGuideType to be set, because Enum.Parse throws ArgumentException
				// when the stored value is missing. An undefined number is still returned as a
				// cast value.
				return ((NeedleGuideTypeOptions)(Enum.Parse(typeof(NeedleGuideTypeOptions), this.NeedleGuideType.ToString())));
			}
		}
		
		/// <summary>
		/// <para> Defines the needle guide type </para>
		/// <para> 0 = NotSpecified </para>
		/// <para> 1 = Magn. 10/20 mL </para>
		/// <para> 2 = Magn. 2 mL </para>
		/// <para> 3 = Foil Cutter </para>
		/// <para> 4 = Non-Magn. 2 mL </para>
		/// <para> 10 = Magn. 20 mL CPL </para>
		/// <para> 11 = Magn. 40 mL CPL </para>
		/// <para> 12 = Magn. 40 mL MW </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for int32: Int32 integer </para>
		/// </summary>
		public int? NeedleGuideType
		{
			get
			{
				int value;
				if (this.TryGetValue("NeedleGuideType", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Syringe type
		/// </summary>
		public IModuleReference SyringeType
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue("SyringeType", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		public Quantity InstrumentLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("InstrumentLength", out value))
				{
					return value;
				}
				return null;
			}
		}
	}
	
	/// <summary>
	/// <para>    Encapsulates the tool declared by DriverModelObject description 'AdapterDilutor_93Description' </para>
	/// <para> DriverModelObject documentation:  </para>
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module,"AdapterDilutor_93Description")]
	public class AdapterDilutor_93 : DynamicModule, IToolDilutor
	{
		/// <summary>
		/// The constructor is internal, so instances are created by the driver.
		/// </summary>
		internal AdapterDilutor_93()
		{
		}
		
		/// <summary>
		/// This text must match the attribute's description name.
		/// </summary>
		public static string TypeName
		{
			get
			{
				return "AdapterDilutor_93Description";
			}
		}
		
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Index 0 throws if the class-level attribute is removed.
				return ((DriverModelObjectAttribute)(typeof(AdapterDilutor_93).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
			}
		}
		/// <summary>
		/// These numbers are the stored PointStyle integers, and 0 means the style is not
		/// specified.
		/// </summary>
		public enum PointStyleOptions : int
		{
			/// <summary>
			/// <para> Not specified </para>
			/// </summary>
			NotSpecified = 0,
			/// <summary>
			/// <para> Conical Code=0.00.06.13 </para>
			/// </summary>
			Conical = 1,
			/// <summary>
			/// <para> Flat Code=0.00.06.14 </para>
			/// </summary>
			Flat = 2,
			/// <summary>
			/// <para> Side Port Code=0.00.06.22 </para>
			/// </summary>
			SidePort = 3,
			/// <summary>
			/// <para> Step Needle Code=0.00.06.15 </para>
			/// </summary>
			StepNeedle = 4,
			/// <summary>
			/// <para> Bevel 20 Code=0.00.06.09 </para>
			/// </summary>
			Bevel_20 = 5,
			/// <summary>
			/// <para> Ham PS2 Code=0.00.06.16 </para>
			/// </summary>
			Ham_PS2 = 6,
			/// <summary>
			/// <para> PS 7 Code=0.00.06.17 </para>
			/// </summary>
			PS_7 = 7,
			/// <summary>
			/// <para> PS 8 Code=0.00.06.18 </para>
			/// </summary>
			PS_8 = 8,
			/// <summary>
			/// <para> PS 9 Code=0.00.06.19 </para>
			/// </summary>
			PS_9 = 9,
			/// <summary>
			/// <para> PS 10 Code=0.00.06.20 </para>
			/// </summary>
			PS_10 = 10
		}
		
		/// <summary>
		/// These values correspond to the stored NeedleGuideType integers, and 5 to 9 are unused.
		/// </summary>
		public enum NeedleGuideTypeOptions : int
		{
			/// <summary>
			/// <para> Not specified </para>
			/// </summary>
			NotSpecified = 0,
			/// <summary>
			/// <para> Magn. 10/20 mL </para>
			/// </summary>
			Magn10or20mL = 1,
			/// <summary>
			/// <para> Magn. 2 mL </para>
			/// </summary>
			Magn2mL = 2,
			/// <summary>
			/// <para> Foil Cutter </para>
			/// </summary>
			FoilCutter = 3,
			/// <summary>
			/// <para> Non-Magn. 2 mL </para>
			/// </summary>
			NonMagn2mL = 4,
			/// <summary>
			/// <para> Magn. 20 mL CPL </para>
			/// </summary>
			Magn20mL_Cpl = 10,
			/// <summary>
			/// <para> Magn. 40 mL CPL </para>
			/// </summary>
			Magn40mL_Cpl = 11,
			/// <summary>
			/// <para> Magn. 40 mL MW </para>
			/// </summary>
			MagnMw40mL = 12
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe volume </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.10 mm^3 </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Volume </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for volume: Volume </para>
		/// </summary>
		public Quantity Volume
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("Volume", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe body length </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.000 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity Length
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("Length", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Type
		/// </summary>
		public string Type
		{
			get
			{
				string value;
				if (this.TryGetValue("Type", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		///  Location
		/// </summary>
		public string Location
		{
			get
			{
				string value;
				if (this.TryGetValue("Location", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> This value indicates the tube volume of the adapter </para>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the tube volume of an adapter. </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.50 mm^3 </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Volume </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for volume: Volume </para>
		/// </summary>
		public Quantity TransferTubeVolume
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("TransferTubeVolume", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the needle length </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.00 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity NeedleLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("NeedleLength", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> ID	 </para>
		/// <para> Rank		 </para>
		/// <para> Kind	 </para>
		/// <para> Description </para>
		/// </summary>
		public string DisplayLocation
		{
			get
			{
				string value;
				if (this.TryGetValue("DisplayLocation", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Mounting Plate Thickness </para>
		/// <para> Thickness of the mounting plate </para>
		/// <para> Limitations: </para>
		/// <para> IsTemplateFixed=true </para>
		/// <para> ForceForUpdate=true </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for float: Float value </para>
		/// </summary>
		public Quantity MountingPlateThickness
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("MountingPlateThickness", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> SyringeAdapterD0Quantity </para>
		/// <para> Usage: </para>
		/// <para> This quantity value indicates the syringe gauge </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 1.00 1/m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> LinearMassDensity </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for linearmassdensity: LinearMassDensity </para>
		/// </summary>
		public string Gauge
		{
			get
			{
				string value;
				if (this.TryGetValue("Gauge", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> This enum indicates the needle point style </para>
		/// <para> </para>
		/// <para> Default value(s): </para>
		/// <para> Conical </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// </summary>
		public PointStyleOptions PointStyle_Enum
		{
			get
			{
				// Requires PointStyle to be set, because Enum.Parse throws ArgumentException when
				// it is missing. The int value goes through its decimal text, so a stored 3 gives
				// SidePort and an undefined 11 comes back unchecked.
				return ((PointStyleOptions)(Enum.Parse(typeof(PointStyleOptions), this.PointStyle.ToString())));
			}
		}
		
		/// <summary>
		/// <para> This enum indicates the needle point style </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for int32: Int32 integer </para>
		/// </summary>
		public int? PointStyle
		{
			// On this dilutor adapter PointStyle is read as an int, while the liquid adapters read
			// the same name as a string. Callers must not assume one type across tools.
			get
			{
				int value;
				if (this.TryGetValue("PointStyle", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		public NeedleGuideTypeOptions NeedleGuideType_Enum
		{
			get
			{
				// Requires NeedleGuideType to be set, because Enum.Parse throws ArgumentException
				// when the stored value is missing. An undefined number, such as 13, is still
				// returned as a cast value.
				return ((NeedleGuideTypeOptions)(Enum.Parse(typeof(NeedleGuideTypeOptions), this.NeedleGuideType.ToString())));
			}
		}
		
		/// <summary>
		/// <para> Defines the needle guide type </para>
		/// <para> 0 = NotSpecified </para>
		/// <para> 1 = Magn. 10/20 mL </para>
		/// <para> 2 = Magn. 2 mL </para>
		/// <para> 3 = Foil Cutter </para>
		/// <para> 4 = Non-Magn. 2 mL </para>
		/// <para> 10 = Magn. 20 mL CPL </para>
		/// <para> 11 = Magn. 40 mL CPL </para>
		/// <para> 12 = Magn. 40 mL MW </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for int32: Int32 integer </para>
		/// </summary>
		public int? NeedleGuideType
		{
			get
			{
				int value;
				if (this.TryGetValue("NeedleGuideType", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> This symbol encapsulates the dilutor module related to the adapter </para>
		/// <para> Rank: </para>
		/// <para> 2000 </para>
		/// </summary>
		public IModuleReference Dilutor
		{
			get
			{
				IModuleReference value;
				// Holds a reference to the related dilutor module, and it is null when none is
				// configured.
				if (this.TryGetValue("Dilutor", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> Defines the lower boundary for the x axes.  </para>
		/// <para> </para>
		/// <para> Default value: </para>
		/// <para> 215.0 m </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity XAxisLowerBoundary
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("XAxisLowerBoundary", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> Defines the upper boundary for the x axes. Needs to be greater than XAxisLowerBoundary.  </para>
		/// <para> </para>
		/// <para> Default value: </para>
		/// <para> 430.0 m </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity XAxisUpperBoundary
		{
			get
			{
				Quantity value;
				// The upper boundary is documented to exceed XAxisLowerBoundary. This getter
				// returns the stored value without comparing the two.
				if (this.TryGetValue("XAxisUpperBoundary", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> Indicates if the tool supports plunger calibration </para>
		/// <para> </para>
		/// <para> Default values:  </para>
		/// <para> FALSE </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for boolean: Boolean </para>
		/// </summary>
		public bool? SupportsPlungerCalibration
		{
			get
			{
				bool value;
				// This is null when the setting is absent, which is distinct from false. Callers
				// that treat null as unsupported must say so themselves.
				if (this.TryGetValue("SupportsPlungerCalibration", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> This symbol encapsulates the needle type compatible with the attachable tool </para>
		/// <para> Rank: </para>
		/// <para> 2000 </para>
		/// </summary>
		public IModuleReference NeedleType
		{
			get
			{
				IModuleReference value;
				if (this.TryGetValue("NeedleType", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		public Quantity InstrumentLength
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("InstrumentLength", out value))
				{
					return value;
				}
				return null;
			}
		}
	}
	
	/// <summary>
	/// <para> Encapsulates the tool declared by DriverModelObject description AttachableDescription </para>
	/// <para> DriverModelObject documentation: </para>
	/// </summary>
	[DriverModelObjectAttribute(DriverModelObjectType.Module,"AttachableDescription")]
	public class Attachable : DynamicModule, IAttachable
	{
		/// <summary>
		/// The constructor is internal, so instances are created by the driver.
		/// </summary>
		internal Attachable()
		{
		}
		
		/// <summary>
		/// This text must match the attribute's description name.
		/// </summary>
		public static string TypeName
		{
			get
			{
				return "AttachableDescription";
			}
		}
		
		private static DriverModelObjectAttribute Metadata
		{
			get
			{
				// Index 0 throws if the class-level attribute is removed.
				return ((DriverModelObjectAttribute)(typeof(Attachable).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]));
			}
		}
		
		/// <summary>
		/// <para> Defines the height of the attachable tool. Note that the nominal height is a lower estimate.  </para>
		/// <para> Usage: </para>
		/// <para> Defines the height of a vial to interact with </para>
		/// <para> </para>
		/// <para> Default value: </para>
		/// <para> 0.00085 m </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity Height
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("Height", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> This value represents the maximal index of the structure. </para>
		/// <para> Usage: </para>
		/// <para> Defines the maximum index of the attachable. </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0 </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for int32: Int32 integer </para>
		/// </summary>
		public int? MaxIndex
		{
			get
			{
				int value;
				// This is null when MaxIndex is absent, which is not the same as a stored 0.
				if (this.TryGetValue("MaxIndex", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> This quantity defines the maximal height for additional objects to be placed on the structure. </para>
		/// <para> Usage: </para>
		/// <para> Defines maximum additional length above vial. </para>
		/// <para> </para>
		/// <para> Default value: </para>
		/// <para> 0.0 m </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity MaxUpperAdditionalHeight
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("MaxUpperAdditionalHeight", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Usage: </para>
		/// <para> Defines the distance between the needle and the stripper </para>
		/// <para> </para>
		/// <para> Default values: </para>
		/// <para> 0.0 m </para>
		/// <para> </para>
		/// <para> Optimizable: </para>
		/// <para> Is not individually optimizable. </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity StripDistance
		{
			get
			{
				Quantity value;
				if (this.TryGetValue("StripDistance", out value))
				{
					return value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// <para> Defines the diameter of the attachable tool. </para>
		/// <para> Usage: </para>
		/// <para> Defines the outside diameter of a vial to interact with </para>
		/// <para> </para>
		/// <para> Default value: </para>
		/// <para> 0.0003 m </para>
		/// <para> </para>
		/// <para> Limitations: </para>
		/// <para> Is not resource protected. </para>
		/// <para> </para>
		/// <para> Kind of Quantity: </para>
		/// <para> Length </para>
		/// <para> </para>
		/// <para> -------- </para>
		/// <para> Description for length: Length </para>
		/// </summary>
		public Quantity Diameter
		{
			get
			{
				Quantity value;
				// Returns null when no diameter is stored, and no default is applied.
				if (this.TryGetValue("Diameter", out value))
				{
					return value;
				}
				return null;
			}
		}
	}
}
#pragma warning restore
