/*
 * View model for a mounted tool, built from its machine object and that object's description. Two
 * icons are chosen by testing the description's capabilities in a fixed order, then loaded once
 * from image resources and cached. Text properties either convert stored quantities to millimetres
 * or show them in their own unit, and return an empty string when a value is absent. The syringe,
 * needle, adapter, needle guide and magnet properties hold no logic and are filled in by code in
 * the same assembly through their internal setters.
 */
using System.Windows.Media.Imaging;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Resources;
using static Telbezo.Palplus.Resources.ResourcesWpfMapper;

using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public class Tool : ViewModelBase
    {
        private readonly IMachineObjectData machineObject;
        // BitmapSources, kept as object so that the tool loads without the WPF assemblies.
        private object icon;
        /// <summary>
        /// Cached the same way as icon, for the robot view image.
        /// </summary>
        private object iconToolRobot;

        internal IMachineObjectData MachineObject { 
            get
            {
                return machineObject;
            }
        }

        public Tool(IMachineObjectData machineObject)
        {
            this.machineObject = machineObject;
        }

        public string Name
        {
            get
            {
                return machineObject.Name;
            }
        }

        /// <summary>
        /// The first matching check wins, so a description with both IToolGas and IToolFluid gets
        /// the headspace icon. With no matching capability and no gasbench description name, the
        /// key stays IconToolUnknown. If the resource lookup returns null, the field stays null and
        /// the lookup runs again on the next access.
        /// </summary>
        public BitmapSource Icon
        {
            get
            {
                if(icon == null)
                {
                    string imageKey = "IconToolUnknown";

                    if(machineObject.MachineObjectDescription.HasCapability("IToolGas"))
                    {
                        imageKey = "IconToolHeadspace";
                    }
                    else if(machineObject.MachineObjectDescription.HasCapability("IToolFluid"))
                    {
                        imageKey = "IconToolLiquid";
                    }
                    else if(machineObject.MachineObjectDescription.HasCapability("IToolLc"))
                    {
                        imageKey = "IconToolLc";
                    }
                    else if(machineObject.MachineObjectDescription.HasCapability("IToolFiber"))
                    {
                        imageKey = "IconToolSPME";
                    }
                    else if(machineObject.MachineObjectDescription.HasCapability("IToolDilutor"))
                    {
                        imageKey = "IconToolDilutor";
                    }
                    else if(machineObject.MachineObjectDescription.HasCapability("IToolPipette"))
                    {
                        imageKey = "IconToolPipette";
                    }
                    else if(machineObject.MachineObjectDescription.HasCapability("IToolGripper"))
                    {
                        imageKey = "IconToolGenericGripper";
                    }
                    else if(machineObject.MachineObjectDescription.Name.Equals("ToolTMOGasbench_55Description") || machineObject.MachineObjectDescription.Name.Equals("ToolTMOGasbench_120Description"))
                    {
                        imageKey = "IconToolTMOGasbench";
                    }
                    
                    // Taken from the terminal image set, whereas the robot icon comes from
                    // ControlImages.
                    icon = ResourcesWpfMapper.TerminalImages.GetBitmapSource(imageKey);
                }
                return (BitmapSource)icon;
            }
        }

        /// <summary>
        /// Looks up the description name in the core machine object resources, so the text follows
        /// the resource translations.
        /// </summary>
        public string ToolType
        {
            get
            {
                var md = machineObject.MachineObjectDescription;
                return ModelTranslations.ResolveText(CoreMachineObjectResources.ResourceManager, md.DescriptionName);
            }
        }

        /// <summary>
        /// Order matters here too. Gas comes first. Fluid tools whose DescriptionName matches one
        /// of the listed names get the small, medium or big image. Any other fluid tool is checked
        /// only after the Lc, Fiber and Itex checks and falls back to the small image. A tool that
        /// matches none of these gets IconRobotToolUnknown.
        /// </summary>
        public BitmapSource IconToolRobot
        {
            get
            {
                if (iconToolRobot == null)
                {
                    string imageKey = "IconRobotToolUnknown";

                    if (machineObject.MachineObjectDescription.HasCapability("IToolGas"))
                    {
                        imageKey = "CADToolHS";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolFluid") && (machineObject.MachineObjectDescription.DescriptionName.Equals("ToolLiquidD7_57Description") || machineObject.MachineObjectDescription.DescriptionName.Equals("ToolLiquidD8_57Description")))
                    {
                        imageKey = "CADToolLSSmall";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolFluid") && (machineObject.MachineObjectDescription.DescriptionName.Equals("ToolLiquidD7_65Description") || machineObject.MachineObjectDescription.DescriptionName.Equals("ToolLiquidD8_65Description")))
                    {
                        imageKey = "CADToolLSMedium";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolFluid") && (machineObject.MachineObjectDescription.DescriptionName.Equals("ToolLiquidD7_85Description") || machineObject.MachineObjectDescription.DescriptionName.Equals("ToolLiquidD8_85Description")))
                    {
                        imageKey = "CADToolLSBig";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolLc"))
                    {
                        imageKey = "CADToolLCMS";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolFiber"))
                    {
                        imageKey = "CADToolSPMEArrow";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolItex"))
                    {
                        imageKey = "CADToolITEX_DHS";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolFluid"))
                    {
                        imageKey = "CADToolLSSmall";
                    }
                    
                    iconToolRobot = ControlImages.GetBitmapSource(imageKey);
                }
                return (BitmapSource)iconToolRobot;
            }
        }

        /// <summary>
        /// Returns an empty string, not null, when the machine object has no "Location" value, so
        /// bindings always receive text.
        /// </summary>
        public string Location
        {
            get
            {
                string str;
                if (machineObject.TryGetValue("Location", out str))
                {
                    return str;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// The SI value is converted to millimetres and followed by the unit's symbol. If the mm
        /// unit scales metres by 1000, an SI length of 0.12 shows as "120" followed by that symbol.
        /// </summary>
        public string InstrumentLength
        {
            get
            {
                Quantity quantity;
                if (machineObject.TryGetQuantity("InstrumentLength", out quantity))
                {
                    var unit = UnitPool.GetUnit("mm");
                    return string.Format("{0} {1}", unit.ConvertFromSI(quantity.ValueSI) ,unit.UnitSymbol);
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        public string Length
        {
            get
            {
                Quantity quantity;
                if (machineObject.TryGetQuantity("Length", out quantity))
                {
                    var unit = UnitPool.GetUnit("mm");
                    return string.Format("{0} {1}",unit.ConvertFromSI(quantity.ValueSI) , unit.UnitSymbol);
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        public string TipAdapterLength
        {
            get
            {
                Quantity quantity;
                if (machineObject.TryGetQuantity("TipAdapterLength", out quantity))
                {
                    var unit = UnitPool.GetUnit("mm");
                    return string.Format("{0} {1}", unit.ConvertFromSI(quantity.ValueSI),unit.UnitSymbol);
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Unlike the lengths, the volume is shown in the unit it is stored in, with no conversion.
        /// </summary>
        public string Volume
        {
            get
            {
                Quantity quantity;
                if (machineObject.TryGetQuantity("Volume", out quantity))
                {
                    return string.Format("{0} {1}",quantity.ValueUnit,quantity.Unit.UnitSymbol);

                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Assigned by code in this assembly; until then it keeps its default value.
        /// </summary>
        public NeedleGuideTypeOption NeedleGuidType
        {
            get;
            internal set;
        }


        public Syringe SyringeType
        {
            get;
            internal set;
        }

        public Needle NeedleType
        {
            get;
            internal set;
        }

        public GripperTool AdapterType
        {
            get;
            internal set;
        }

        public bool GripperHasMagnet
        {
            get;
            internal set;
        }
    }
}
