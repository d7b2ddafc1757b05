using System;

using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
   /// <summary>
   /// This class is both a teach target and a wash station. The description name must stay
   /// identical to the one returned by TypeName.
   /// </summary>
   [DriverModelObject(DriverModelObjectType.Module, "StandardWashStationDescription")]  
   public class StandardWashStation : DynamicModule, ITeachTarget, IWashStation
   {  
       #region Internal constructors

       /// <summary>
       /// The dynamic drivers have internal default constructors. 
       /// </summary>
       internal StandardWashStation()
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
             return "StandardWashStationDescription";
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
             return typeof(StandardWashStation).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0]
                as DriverModelObjectAttribute;

          }
       }

       #endregion

       #region Attribute accessors

       /// <summary>
       /// The actual shape of the station
       /// </summary>
       public String Type
       {
          get
          {
             String result;
             if (TryGetValue("Type", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Amount of wash vials available. This can be 1, 2 or 9 currently. Default 1. Wash vials can be coupled with waste
       /// vials. Then if we wash, there is no waste vial movement. Otherwise there is a special movement, which will be used in Manual Mode
       /// (e.g. from workmode).
       /// </summary>
       public Int32? WashVialCount
       {
          get
          {
             Int32 result;
             // No check against 1, 2 or 9 is made here; any stored integer is returned.
             if (TryGetValue("WashVialCount", out result))
                return result;
             return null;
          }
       }


       /// <summary>
       /// Limit of numbered vials in the wash station. 
       /// It would be not possible to use the wash station without knowing the amount of vials at least. 
       /// Values commonly used currently: 16, 21. 
       ///
       /// There maybe stations, which lack the ability to consume position numbers of vials e.g. a bowl vial for smaller units, 
       /// where we may have extra numbers for required settings. E.g. a 16 vial setup can be created using a 21 vial rack by removing 5 out of it. 
       /// To account for this scenario, the parameter should still return '21' instead of the lower amount, so that the UI will see a rack of 21 positions.
       /// The 'not existant' vials, should never be addressed anyway.
       /// </summary>
       public Int32? MaxIndex
       {
          get
          {
             Int32 result;
             // This is the rack size, not the count of vials actually fitted, so indexes up to
             // this value may point to empty positions.
             if (TryGetValue("MaxIndex", out result))
                return result;
             return null;
          }
       }

       #endregion
   }  
}
