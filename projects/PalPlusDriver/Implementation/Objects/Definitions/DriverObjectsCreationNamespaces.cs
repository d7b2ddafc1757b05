/*
 * Namespaces that DefinitionsManager puts in front of module and activity type names when it
 * builds full class names.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    public static class DriverObjectsCreationNamespaces
    {
        public static readonly string ModuleNamespace = "Telbezo.Palplus.Integration.Driver.Modules";
        public static readonly string ActivityNamespace = "Telbezo.Palplus.Integration.Driver.Activities";
    }
}
