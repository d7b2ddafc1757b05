using Telbezo.Palplus.Base.Extensions;
using Telbezo.Palplus.Integration.Driver.Brimerel;

// The driver finds this library's built-in method scripts through this attribute when it searches
// the libraries of a directory for script extensions (ScriptingFactory.SearchScriptExtensionInAssemblies).
[assembly: ExtensionProvider("Brimerel Script Extensions", typeof(BrimerelScriptExtensionProvider))]
