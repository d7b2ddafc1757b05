using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
   /// <summary>
   /// The description name here must stay identical to the one returned by TypeName and to the key
   /// the driver model uses for this module type.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.Module, "StackDrawerDescription")]  
   public class StackDrawer : DynamicModule, IDrawer
   {  
       #region Internal constructors

       /// <summary>
       /// The dynamic drivers have internal default constructors. 
       /// </summary>
       internal StackDrawer()
       {
          // Empty
       }

       #endregion

       #region Metadata

       /// <summary>
       /// Gets the module type name
       /// </summary>
       public new static String TypeName
       {
          get
          {
             return "StackDrawerDescription";
          }
       }

       /// <summary>
       /// Gets the DriverModelObjectAttribute attached to this class.
       /// </summary>
       private static DriverModelObjectAttribute Metadata
       {
          get
          {
             // Inherited attributes are not searched, so the attribute must sit on this class
             // itself, or indexing [0] throws.
             return typeof(StackDrawer).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]
                as DriverModelObjectAttribute;

          }
       }

       #endregion

       #region Attribute accessors

       /// <summary>
       /// Current DrawerStatus
       /// </summary>
       public DrawerStatusOptions DrawerStatus_Enum
       {
          get
          {
             // Read this only when DrawerStatus has a value, or Enum.Parse throws. Negative codes
             // are real states: -1 is Opening, -2 NotPresent and -3 Error. Only 0 through 2
             // describe a drawer at rest.
             return (DrawerStatusOptions)Enum.Parse(typeof(DrawerStatusOptions), DrawerStatus.ToString());
          }
       }



       /// <summary>
       /// Current DrawerStatus
       /// </summary>
       public Int32? DrawerStatus
       {
          get
          {
             Int32 result;
             if (TryGetValue("DrawerStatus", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// SlotCount
       /// </summary>
       public Int32? SlotCount
       {
          get
          {
             Int32 result;
             // The slot count is reported by the module as is; no range check is applied here.
             if (TryGetValue("SlotCount", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Magnet Plate Location
       /// </summary>
       public MagnetPlateLocationOptions MagnetPlateLocation_Enum
       {
          get
          {
             // Read this only when MagnetPlateLocation has a value. Any code other than 0 or 1
             // parses without error as an unnamed value.
             return (MagnetPlateLocationOptions)Enum.Parse(typeof(MagnetPlateLocationOptions), MagnetPlateLocation.ToString());
          }
       }



       /// <summary>
       /// Magnet Plate Location
       /// </summary>
       public Int32? MagnetPlateLocation
       {
          get
          {
             Int32 result;
             if (TryGetValue("MagnetPlateLocation", out result))
                return result;
             return null;
          }
       }

       #endregion
       #region Enums
          /// <summary>
          /// Options for property: DrawerStatus.
		  /// </summary>
          public enum DrawerStatusOptions
          {

  
             /// <summary>
             /// Opened (Value: 2) 
             /// </summary>
             Opened = 2,
             
             /// <summary>
             /// HalfOpened (Value: 1) 
             /// </summary>
             HalfOpened = 1,
             
             /// <summary>
             /// Closed (Value: 0) 
             /// </summary>
             Closed = 0,
             
             /// <summary>
             /// Opening (Value: -1) 
             /// </summary>
             Opening = -1,
             
             /// <summary>
             /// NotPresent (Value: -2) 
             /// </summary>
             NotPresent = -2,
             
             /// <summary>
             /// Error (Value: -3) 
             /// </summary>
             Error = -3
          }
          /// <summary>
          /// Options for property: MagnetPlateLocation.
		  /// </summary>
          public enum MagnetPlateLocationOptions
          {

  
             /// <summary>
             /// RightHandSide (Value: 0) 
             /// </summary>
             RightHandSide = 0,
             
             /// <summary>
             /// LeftHandSide (Value: 1) 
             /// </summary>
             LeftHandSide = 1
          }
       #endregion
   }  
}
