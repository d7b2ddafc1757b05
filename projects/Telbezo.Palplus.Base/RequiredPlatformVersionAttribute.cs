using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Specifies the supported PAL<sup>3</sup> platform versions
    /// </summary>
    /// <remarks>
    /// By default PAL<sup>3</sup> components are not restricted to any PAL<sup>3</sup>
    /// platform version (except .NET!). This means that for instance prior to PAL<sup>3</sup> V2.10
    /// (such as V2.9) plugins are assumed to be platform version compliant, e.g. the same way
    /// component assembly versions are compliant. Since this is not true - otherwise all
    /// of the plugins PDF creation issues would not exist - is has been decided to
    /// explictly define the platform version supported by an assembly.
    /// Since the policy is to support at least the same API version (of a differenct major version)
    /// backwards compatible plugins written against PAL<sup>3</sup> V2.4 are allowed to specify
    ///  ###.-1.### as platform version. This implies that they are required. If a plugin does not specify
    /// the platform version and has physically been compiled against version 2.4 this still holds true
    /// but it can lead in case the plugin (or any of the other dependent assemblies - such as PAL<sup>3</sup> ones - )
    /// throughs a fatal exception because of absence of an otherwise required API.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public sealed class RequiredPlatformVersionAttribute : Attribute
    {
        private readonly string minVersion;
        private readonly string maxVersion;

        public RequiredPlatformVersionAttribute(string minVersion, string maxVersion)
        {
            // Validation...
            new Version(minVersion);
            // Both versions are parsed once so that malformed strings fail when the attribute is
            // read.
            new Version(maxVersion);

            this.minVersion = minVersion;
            this.maxVersion = maxVersion;
        }

        /// <summary>
        /// Max version of a supported Platform version.
        /// </summary>
        public Version MaxVersion
        {
            get { return new Version(maxVersion); }
        }

        /// <summary>
        /// Min version of a supported Platform version.
        /// </summary>
        public Version MinVersion
        {
            get { return new Version(minVersion); }
        }
    }
}
