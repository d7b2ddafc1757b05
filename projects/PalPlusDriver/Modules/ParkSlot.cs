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
   [DriverModelObject(DriverModelObjectType.Module, "ParkSlotDescription")]  
   public class ParkSlot : DynamicModule, IParkSlot
   {  
       #region Internal constructors

       /// <summary>
       /// The dynamic drivers have internal default constructors. 
       /// </summary>
       internal ParkSlot()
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
             return "ParkSlotDescription";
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
             return typeof(ParkSlot).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]
                as DriverModelObjectAttribute;

          }
       }

       #endregion

       #region Attribute accessors

       /// <summary>
       /// Name of park station which is associated with this parkslot
       /// </summary>
       public String ParkStationName
       {
          get
          {
             String result;
             // This is a name, not a reference, so resolving the station is left to the caller.
             if (TryGetValue("ParkStationName", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Reference to tool that is attached to this parking slot
       /// </summary>
       public IModuleReference Tool
       {
          get
          {
             IModuleReference result;
             // Null here can mean either that no tool reference is stored or that the stored value
             // is not an IModuleReference.
             if (TryGetValue("Tool", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// SlotIndex, where tools are parked
       /// </summary>
       public Int32? ParkSlotIndex
       {
          get
          {
             Int32 result;
             if (TryGetValue("ParkSlotIndex", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Contains the docking position for the left head
       /// </summary>
       public EuclideanVector DockingPositionLeftHead
       {
          get
          {
             EuclideanVector result;
             // The left and right docking positions are separate attributes, and either one may be
             // null on its own.
             if (TryGetValue("DockingPositionLeftHead", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Contains the docking position for the right head
       /// </summary>
       public EuclideanVector DockingPositionRightHead
       {
          get
          {
             EuclideanVector result;
             if (TryGetValue("DockingPositionRightHead", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// True indicates that Tool is present
       /// </summary>
       public Boolean? ToolPresent
       {
          get
          {
             Boolean result;
             // The presence sensor is reported apart from the Tool reference, so the two can
             // disagree.
             if (TryGetValue("ToolPresent", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Deprecated.
       /// </summary>
       public Boolean? FiberProtection
       {
          get
          {
             Boolean result;
             if (TryGetValue("FiberProtection", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Class of tool that may be parked in the station
       /// </summary>
       public String ToolDeviceClass
       {
          get
          {
             String result;
             if (TryGetValue("ToolDeviceClass", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Function of tool that may be parked in the station
       /// </summary>
       public String ToolDeviceFunction
       {
          get
          {
             String result;
             if (TryGetValue("ToolDeviceFunction", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Deprecated in version 3.1!
       /// Tool that has is registered for this parkslot
       /// </summary>
       public IModuleReference ReservedForTool
       {
          get
          {
             IModuleReference result;
             if (TryGetValue("ReservedForTool", out result))
                return result;
             return null;
          }
       }

       #endregion
   }  
}
