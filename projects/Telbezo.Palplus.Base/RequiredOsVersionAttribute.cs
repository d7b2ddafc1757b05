using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Defines the OS version that is required for the PAL<sup>3</sup> application to run.
    /// </summary>
    /// <remarks>
    /// By default PAL<sup>3</sup> applications are
    /// not restricted to any OS version, so all Windows versions down to
    /// Windows XP (sometimes even Windows 2000 if not .NET) can run the
    /// the application (as long as the .NET dependency is acceptable).
    /// This default does not account
    /// for the possibility that a certain PAL<sup>3</sup> assembly (as well as its dependent
    /// assemblies) may be unable to run on a certain version of Windows due to use
    /// of assemblies or functionaility only available in later Windows versions.
    /// If an assembly wants to specify that is can not run on OS versions below clean
    /// XP (meaning without XP Service Pack 2 installed) it can use attribute
    /// <see cref="RequiredOsVersionAttribute"/> to specify that requirement so it can
    /// be evaluated within the LaunchPad application. Please note that such a check
    /// is critical so it should be performed within the very first code line by
    /// LaunchPad launchers or in script suites before any UI is loaded or any code is
    /// instantiated from the load dll.
    /// </remarks>
    public sealed class RequiredOsVersionAttribute : Attribute
    {
        private readonly string minVersion;
        private readonly string maxVersion;

        public RequiredOsVersionAttribute(string minVersion, string maxVersion)
        {
            // Validation...
            new Version(minVersion);
            new Version(maxVersion);

            this.minVersion = minVersion;
            this.maxVersion = maxVersion;
        }

        /// <summary>
        /// Max version of a supported OS.
        /// </summary>
        public Version MaxVersion
        {
            // Returns a new Version on each call.
            get { return new Version(maxVersion); }
        }

        /// <summary>
        /// Min version of a supported OS.
        /// </summary>
        public Version MinVersion
        {
            get { return new Version(minVersion); }
        }
    }
}
