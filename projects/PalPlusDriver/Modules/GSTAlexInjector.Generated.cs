/*
 * Exposes one injector module's settings as typed, read-only properties over the value store that
 * the class inherits from DynamicModule, and marks the class as a module tied to the description
 * text GSTAlexInjectorDescription. Each property asks the inherited TryGetValue for its own key
 * and returns null when that key holds nothing, so a caller must read null as "not set" rather
 * than as zero or empty. The class also implements ILinerInjector, and nothing in it writes
 * values.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules 
{  
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Objects;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using System;

    /// <summary>
    /// The description text in this attribute and the string returned by TypeName are separate
    /// copies of the same value, so a rename must change both.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObject(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module, "GSTAlexInjectorDescription")]
    public class GSTAlexInjector : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule,ILinerInjector
    {
        /// <summary>
        /// Internal, so only code inside this assembly can create an instance.
        /// </summary>
        internal GSTAlexInjector()
        {}

        public static string TypeName
        {
            get { return "GSTAlexInjectorDescription"; }
        }

         /// <summary>
         /// Reads the attribute above through reflection, ignoring inherited attributes. The [0]
         /// index only succeeds while that attribute stays on the class.
         /// </summary>
         private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
         {
             get { return (typeof(GSTAlexInjector)).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute; }
         }

         public string Type
         {
             get
             {
                 string Type_Ref;
                 if (TryGetValue("Type", out Type_Ref))
                 { return Type_Ref; }
                    
                 return null;
             }
         }

         /// <summary>
         /// Nullable, so a missing MaxIndex stays distinct from a stored 0.
         /// </summary>
         public int? MaxIndex
         {
             get
             {
                 int MaxIndex_Ref;
                 if (TryGetValue("MaxIndex", out MaxIndex_Ref))
                 { return MaxIndex_Ref; }
                    
                 return null;
             }
         }

         /// <summary>
         /// Returned as the stored Quantity object, or null when the key "MinNdlPenetrDepth" is
         /// absent.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.Quantity MinNdlPenetrDepth
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity MinNdlPenetrDepth_Ref;
                 if (TryGetValue("MinNdlPenetrDepth", out MinNdlPenetrDepth_Ref))
                 { return MinNdlPenetrDepth_Ref; }
                    
                 return null;
             }
         }

         public Telbezo.Palplus.Integration.Driver.Entities.Quantity PositionTolerance
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.Quantity PositionTolerance_Ref;
                 if (TryGetValue("PositionTolerance", out PositionTolerance_Ref))
                 { return PositionTolerance_Ref; }
                    
                 return null;
             }
         }

         /// <summary>
         /// Null when no LinerType reference is stored under this key.
         /// </summary>
         public IModuleReference LinerType
         {
             get
             {
                 IModuleReference LinerType_Ref;
                 if (TryGetValue("LinerType", out LinerType_Ref))
                 { return LinerType_Ref; }
                    
                 return null;
             }
         }

         
	}
}
