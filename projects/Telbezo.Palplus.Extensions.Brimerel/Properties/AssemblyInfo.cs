using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.Extensions.Brimerel;

// The terminal finds this library's extensions through this attribute when it loads the
// extension libraries beside it (ExtensionLibraryLoader).
[assembly: ExtensionProvider("Brimerel Terminal Extensions", typeof(ExtensionProvider))]
