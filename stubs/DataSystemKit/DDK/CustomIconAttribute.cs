// Stand-in for the data system's driver kit: the icon a configuration plug-in shows in the instrument configuration.
using System;

namespace Dionex.Chromeleon.DDK
{
    /// <summary>Names the icon file that the data system shows for a configuration plug-in.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class CustomIconAttribute : Attribute
    {
        public CustomIconAttribute(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>The icon's file name, looked up beside the plug-in.</summary>
        public string FileName { get; }
    }
}
