/*
 * Scans a directory tree for files matching the given patterns, loads each one as an assembly and
 * registers the ExtensionProviderAttribute entries of assemblies that pass the platform version
 * check. Registered attributes go into one static list that grows across every LoadLibraries call.
 * When an attribute is first registered, its provider type's non-public static methods marked with
 * ExtensionTypeInitializerAttribute are run once. LoadLibraries must run before
 * LoadExtensionLibraries, which filters the list by type and creates a fresh instance of each
 * match.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using System.IO;
using NLog;

namespace Telbezo.Palplus.Base.Extensions
{
    /// <summary>
    /// Class to dynamically load extension assemblies containing extension providers.
    /// </summary>
    public static class ExtensionLibraryLoader
    {
        private static readonly NLog.Logger logger = LogManager.GetLogger(typeof(ExtensionLibraryLoader).FullName);
        /// <summary>
        /// Version of the assembly containing this loader, set once in the static constructor;
        /// every extension's required range is checked against it.
        /// </summary>
        private static readonly Version platformVersion;
        /// <summary>
        /// Discovery order is kept, and entries are never removed.
        /// </summary>
        private static readonly List<ExtensionProviderAttribute> providers = new List<ExtensionProviderAttribute>();

        static ExtensionLibraryLoader()
        {
            platformVersion = Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Loads the extension libraries at the directory specified, recursively traversing the directories at "rootPath". The "searchPatterns"
        /// parameter can be used to determine the search pattern of the libraries. By default, all assemblies will be loaded.
        /// </summary>
        /// <param name="rootPath">The directory to inspect recursively for assemblies with extensions.</param>
        /// <param name="searchPatterns">Filter of the files that will be inspected.</param>
        public static void LoadLibraries(string rootPath, params string[] searchPatterns)
        {
            // Calling with no patterns falls back to scanning both .dll and .exe files.
            if(searchPatterns.Length == 0)
            {
                SearchExtensionRecursive(rootPath, "*.dll", "*.exe");
            }
            else
            {
                SearchExtensionRecursive(rootPath, searchPatterns);
            }
        }

        /// <summary>
        /// Loads the instances of the providers that implement a specific interface or are a specific class. (In all loaded assemblies with the ExtensionProvider attributes).
        /// </summary>
        /// <typeparam name="TProvider">Type that will be looked for.</typeparam>
        /// <param name="result">Collection where the providers will be added.</param>
        public static void LoadExtensionLibraries<TProvider>(ICollection<TProvider> result) where TProvider : class
        {
            // Each call creates new provider instances, so two calls give distinct objects for the
            // same attribute.
            foreach(ExtensionProviderAttribute attribute in providers)
            {
                // Matches the type itself, its subclasses and, for an interface, its implementers.
                if(typeof(TProvider).IsAssignableFrom(attribute.ProviderType))
                {
                    TProvider provider = LoadProvider<TProvider>(attribute);
                    // Null means creation failed and was already logged, so the provider is
                    // skipped.
                    if(provider != null)
                    {
                        result.Add(provider);
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first: subdirectories are scanned before the current directory's files, so deeper
        /// assemblies register first. A missing directory returns at once. A failure while listing
        /// subdirectories is logged, and the current directory's files are still scanned.
        /// </summary>
        private static void SearchExtensionRecursive(string directory, params string[] searchPatterns)
        {
            try
            {
                if(Directory.Exists(directory))
                {
                    string[] subdirectories = Directory.GetDirectories(directory);
                    foreach(String subdirectory in subdirectories)
                    {
                        SearchExtensionRecursive(subdirectory, searchPatterns);
                    }
                }
                else
                {
                    return;
                }
            }
            catch(Exception ex)
            {
                logger.Error("Couldn't recursively load extension libraries", ex);
            }

            try
            {
                foreach(String searchPattern in searchPatterns)
                {
                    // Only the current directory is searched here; the recursion above covers the
                    // subdirectories.
                    string[] foundAssemblies = Directory.GetFiles(directory, searchPattern);

                    foreach(String assemblyFile in foundAssemblies)
                    {
                        try
                        {
                            Assembly assembly;
                            try
                            {
                                assembly = Assembly.LoadFrom(assemblyFile);
                            }
                            catch(BadImageFormatException badImageEx)
                            {
                                // Files that are not managed assemblies are logged at info level
                                // and skipped.
                                logger.InfoException(String.Format("Couldn't load assembly file (probably native, not managed) {0}: ", assemblyFile), badImageEx);
                                continue;
                            }

                            if(ValidateVersions(assembly))
                            {
                                SearchProviderTypes(assembly);
                            }
                        }
                        catch(Exception ex)
                        {
                            // Any other failure, including an exception thrown by a type
                            // initializer, is logged. Scanning then moves on to the next file.
                            logger.Warn("Couldn't load assembly file {0}: ", assemblyFile, ex);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                logger.Error("Error while loading Extension Libraries", ex);
            }
        }

        private static void SearchProviderTypes(ICustomAttributeProvider assembly)
        {
            // Attributes are read from the assembly itself, not from its types.
            foreach(ExtensionProviderAttribute attribute in assembly.GetCustomAttributes(typeof(ExtensionProviderAttribute), true))
            {
                Type providerType = attribute.ProviderType;
                // Attribute equality compares field values, so the same attribute seen again is
                // neither re-registered nor re-initialized. This happens when a file matches two
                // patterns or a folder is scanned twice.
                if(providerType != null && !providers.Contains(attribute))
                {
                    logger.Info("Found extension library {0}", attribute.ProviderType);
                    providers.Add(attribute);
                    // Verifies if the assembly contains an initializer method for static parameters in providers.
                    foreach(MethodInfo method in providerType.GetMethods(BindingFlags.NonPublic | BindingFlags.Static))
                    {
                        // Initializers are invoked with no arguments, so one that declares
                        // parameters throws. The rest of that assembly's attributes are then
                        // skipped.
                        if(method.GetCustomAttributes(typeof(ExtensionTypeInitializerAttribute), false).Length > 0)
                        {
                            logger.Info("Calling extension type initializer for {0}", providerType);
                            method.Invoke(null, new object[0]);
                        }
                    }
                }
            }
        }

        private static TProvider LoadProvider<TProvider>(ExtensionProviderAttribute attribute)
            where TProvider: class
        {
            try
            {
                // CreateInstance looks the type up by full name and calls its parameterless
                // constructor. If the constructor throws, the error is logged below and null is
                // returned.
                TProvider provider = attribute.ProviderType.Assembly.CreateInstance(attribute.ProviderType.FullName) as TProvider;

                if(provider != null)
                {
                    logger.Info("Loaded Extension Provider {0} from type {1} ({2}), assembly: {3}.", attribute.Name, provider.GetType().FullName, attribute.ProviderType.Assembly.FullName, attribute.ProviderType.Assembly.ManifestModule.FullyQualifiedName);
                }

                return provider;
            }
            catch(Exception e)
            {
                logger.Error("Couldn't create an instance of the Extension Provider {0}", attribute.ProviderType, e);
            }

            return default(TProvider);
        }

        private static bool ValidateVersions(Assembly assembly)
        {
            // Verifica se a assembly que está sendo carregada suporta a versão da plataforma.
            foreach(Object attribute in assembly.GetCustomAttributes(true))
            {
                RequiredPlatformVersionAttribute versionAttrib = attribute as RequiredPlatformVersionAttribute;
                if(versionAttrib != null)
                {
                    bool valid = versionAttrib.MinVersion <= platformVersion && versionAttrib.MaxVersion >= platformVersion;
                    if(!valid)
                    {
                        logger.Error(CultureInfo.InvariantCulture, "Assembly {0} was not loaded because it is not compatible with found platform version. Platform version: {1} Required: {2} - {3}", assembly.GetName().Name, platformVersion, versionAttrib.MinVersion, versionAttrib.MaxVersion);
                    }
                    return valid;
                }
            }

            logger.Debug(CultureInfo.InvariantCulture, "Assembly {0} was loaded but it did not provide a RequiredPlatformVersionAttribute.", assembly.GetName().Name);
            // An assembly without a version requirement is accepted.
            return true;
        }
    }
}
