/*
 * Describes a needle-guide module type as a DynamicModule with two read-only values, an integer Id
 * and an EuclideanVector Offset. Each value is fetched from the inherited store by its key and
 * comes back as null when that key holds nothing.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules 
{  
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver.Objects;
    using Telbezo.Palplus.Integration.Driver.Entities;

    /// <summary>
    /// TypeName returns the same description text as this attribute, so keep the two in step.
    /// </summary>
    [Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObject(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectType.Module, "NeedleGuideTypeGSTGripper6mmDescription")]
    public class NeedleGuideTypeGSTGripper6mm : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.DynamicModule
    {
        /// <summary>
        /// Internal, so instances are created only inside this assembly.
        /// </summary>
        internal NeedleGuideTypeGSTGripper6mm()
        {}

        public static string TypeName
        {
            get { return "NeedleGuideTypeGSTGripper6mmDescription"; }
        }

         /// <summary>
         /// Gets the attribute above through reflection, ignoring inherited ones. The [0] lookup
         /// relies on that attribute staying in place.
         /// </summary>
         private static Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute Metadata
         {
             get { return (typeof(NeedleGuideTypeGSTGripper6mm)).GetCustomAttributes(typeof(Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute), false)[0] as Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions.DriverModelObjectAttribute; }
         }

         /// <summary>
         /// Nullable, so a missing Id is null rather than 0.
         /// </summary>
         public int? Id
         {
             get
             {
                 int Id_Ref;
                 if (TryGetValue("Id", out Id_Ref))
                 { return Id_Ref; }

                 return null;
             }
         }

         /// <summary>
         /// Null when no offset is stored, so callers must check before using it.
         /// </summary>
         public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector Offset
         {
             get
             {
                 Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector Offset_Ref;
                 if (TryGetValue("Offset", out Offset_Ref))
                 { return Offset_Ref; }

                 return null;
             }
         }
    }
}
