using System;
using System.Xml.Serialization;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{
    // For xml conformance.
    // Must be public for serializing the object

    /// <summary>
    /// The module class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Module")]
    public class Module : ValueObjectBase
    {
        /// <summary>
        /// The default ID comes from the localized "General_None" resource, so an unassigned module
        /// shows the none text of the current culture.
        /// </summary>
        public String ID = ResourceUtility.GetString("General_None");

        /// <summary>
        /// Address starts empty rather than null, so string handling on a fresh module does not
        /// meet a null.
        /// </summary>
        public String Address = String.Empty;


        /// <summary>
        /// Gives the display label of the module. Subclasses override this to append type, volume
        /// or description in brackets.
        /// </summary>
        public virtual string ModuleID()
        {
            return ID;
        }
    }

    // For xml conformance.
    // Must be public for serializing the object

    /// <summary>
    /// The module class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("CooledTrayModule")]
    public class CooledTrayModule : Module, ICloneable
    {

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }


    // For xml conformance.
    // Must be public for serializing the object
    /// <summary>
    /// The conditioning station module class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ConditioningStationModule")]
    public class ConditioningStationModule : InjectorModule
    {
        /// <summary>
        /// Sets Type after the base constructor, so a conditioning station always starts as
        /// eInjectorType.Conditioning and not as None.
        /// </summary>
        public ConditioningStationModule()
            : base()
        {
            Type = eInjectorType.Conditioning;
        }
    }

    // For xml conformance.
    // Must be public for serializing the object
    /// <summary>
    /// The conditioning station module class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ArrowConditioningStationModule")]
    public class ArrowConditioningStationModule : InjectorModule
    {
        /// <summary>
        /// Sets Type after the base constructor, so an Arrow conditioning station always starts as
        /// eInjectorType.ArrowConditioning.
        /// </summary>
        public ArrowConditioningStationModule()
            : base()
        {
            Type = eInjectorType.ArrowConditioning;
        }
    }

    // For xml conformance.
    // Must be public for serializing the object

    /// <summary>
    /// The module class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("HeatexStirrerModule")]
    public class HeatexStirrerModule : Module, ICloneable
    {

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }

    // For xml conformance.
    // Must be public for serializing the object

    /// <summary>
    /// The injector module class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Injector")]
    public class InjectorModule : Module, ICloneable
    {
        // The injector type
        public eInjectorType Type = eInjectorType.None;

        /// <summary>
        /// Only Arrow and OC injectors get the type suffix. Every other type, conditioning
        /// included, shows the bare ID.
        /// </summary>
        public override string ModuleID()
        {
            if (Type == eInjectorType.Arrow)
                return ID + " (" + EnumToStringUtility.EnumToString(Type) + ")";
            else if (Type == eInjectorType.OC)
                return ID + " (" + EnumToStringUtility.EnumToString(Type) + ")";
            else return ID;
        }

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }

    // For xml conformance.
    // Must be public for serializing the object

    /// <summary>
    /// The syringe module class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Syringe")]
    public class SyringeModule : Module, ICloneable
    {
        // The syringe volume (µl)
        public double Volume = 0;
        // The needle length (mm)
        public double Length = 0;
        // The syringe type
        public eSyringeType Type = eSyringeType.Unknown;

        /// <summary>
        /// Fiber syringes have no meaningful volume, so they show only the length. For example, 10
        /// µL and 57 mm gives "ID (10µL, 57mm)". Volume and Length use ToString() with the current
        /// culture, so the decimal separator can differ between machines.
        /// </summary>
        public override string ModuleID()
        {
            if (Type == eSyringeType.Unknown)
                return ID;
            else if ((Type == eSyringeType.Fiber) || (Type == eSyringeType.FiberArrow))
                return ID + " (" + Length.ToString() + "mm)";
            else
                return ID + " (" + Volume.ToString() + "\u00B5L, " + Length.ToString() + "mm)"; // "µL"
        }

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }

    // For xml conformance.
    // Must be public for serializing the object

    /// <summary>
    /// The chromatograph class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Chromatograph")]
    public class ChromatographModule : Module, ICloneable
    {
        // The chromatograph type
        public eChromatographType Type = eChromatographType.Unknown;

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }

    // For xml conformance.
    // Must be public for serializing the object

    /// <summary>
    /// The wash station class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("WashStation")]
    public class WashStationModule : Module, ICloneable
    {
        // The wash station type
        public eModuleWashStationType Type = eModuleWashStationType.None;

        /// <summary>
        /// A station of type None shows its plain ID. Any other type adds the enum text in
        /// brackets.
        /// </summary>
        public override string ModuleID()
        {
            if (Type == eModuleWashStationType.None)
                return ID;
            else
                return ID + " (" + EnumToStringUtility.EnumToString(Type) + ")";
        }

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }

    // For xml conformance.
    // Must be public for serializing the object

    /// <summary>
    /// The water removal station class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("WaterRemovalStation")]
    public class WaterRemovalModule : Module, ICloneable
    {
        // The water removal station type
        public eModuleWaterRemovalStationType Type = eModuleWaterRemovalStationType.None;

        /// <summary>
        /// Follows the same rule as the wash station: the suffix appears only when Type is not
        /// None.
        /// </summary>
        public override string ModuleID()
        {
            if (Type == eModuleWaterRemovalStationType.None)
                return ID;
            else
                return ID + " (" + EnumToStringUtility.EnumToString(Type) + ")";
        }

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }

    // For xml conformance.
    // Must be public for serializing the object

    /// <summary>
    /// The rack module class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Rack")]
    public class RackModule : Module, ICloneable
    {
        // The rack description
        public String Description = "";

        // The tray type
        public String TrayType = "";

        // The rack count
        public int Count = 54;

        /// <summary>
        /// TrayType is ignored when Description is empty. With both set, the label reads "ID
        /// (Description TrayType)".
        /// </summary>
        public override string ModuleID()
        {
            if (String.IsNullOrEmpty(Description))
                return ID;
            else
            {
                if (String.IsNullOrEmpty(TrayType))
                    return ID + " (" + Description + ")";
                else
                    return ID + " (" + Description + " " + TrayType + ")";
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }


    // For xml conformance.
    // Must be public for serializing the object

    /// <summary>
    /// The module class
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Agitator")]
    public class AgitatorModule : Module, ICloneable
    {
        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }


}
