namespace Telbezo.Palplus.SampleLibrary
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using Telbezo.Palplus.Base;

    /// <summary>
    /// Reads texts from the string resources of a generated resource class (one with a static
    /// ResourceManager property), in the user interface culture of the application.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Returns the text stored under the key; the key itself when there is none.
        /// </summary>
        public static string Get<TResources>(string key)
        {
            var text = GetResourceManager(typeof(TResources)).GetString(key, AppEnvironment.CurrentUICulture);
            return text ?? key;
        }

        /// <summary>
        /// Returns the text stored under the key, formatted with the arguments.
        /// </summary>
        public static string Format<TResources>(string key, params object[] args)
        {
            var text = Get<TResources>(key);
            return args == null || args.Length == 0 ? text : string.Format(CultureInfo.InvariantCulture, text, args);
        }

        private static ResourceManager GetResourceManager(Type resourcesType)
        {
            var property = resourcesType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (property == null || !typeof(ResourceManager).IsAssignableFrom(property.PropertyType))
            {
                throw new ArgumentException(resourcesType.FullName + " has no ResourceManager", "TResources");
            }

            return (ResourceManager)property.GetValue(null, null);
        }
    }
}
