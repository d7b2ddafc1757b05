namespace Telbezo.Palplus.Integration.Driver
{
    using System;
    using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;

    /// <summary>
    /// Read-only system data reported by the connected robot.
    /// </summary>
    public interface ISystemInformation
    {
        /// <summary>
        /// Gets the current date and time of the robot.
        /// </summary>
        DateTime GetCurrentRobotDateTime();

        /// <summary>
        /// Gets the robot name.
        /// </summary>
        string SystemName { get; }

        /// <summary>
        /// Gets the robot edition.
        /// </summary>
        string Edition { get; }

        /// <summary>
        /// Edition of the autosampler.
        /// </summary>
        string AutosamplerEdition { get; }
        
        /// <summary>
        /// Encryption setting as reported by the autosampler; the name is kept as it stands.
        /// </summary>
        string AutosamplerEncryprion { get; }
        
        /// <summary>
        /// Software version running on the autosampler.
        /// </summary>
        Version AutosamplerSoftwareVersion { get; }

        /// <summary>
        /// Gets the product version of the autosampler, e.g. "16S"
        /// </summary>
        string AutosamplerProductVersion { get; }
        
        /// <summary>
        /// Protocol version used to talk to the autosampler.
        /// </summary>
        Version AutosamplerProtocolVersion { get; }

        /// <summary>
        /// Version of this driver.
        /// </summary>
        System.Version DriverVersion { get; }
        
        /// <summary>
        /// Product version string of this driver.
        /// </summary>
        string DriverProductVersion { get; }

        /// <summary>
        /// Serial number of the autosampler.
        /// </summary>
        string AutoSamplerSerialNumber { get; }

        /// <summary>
        /// Tool handling behavior of the left head.
        /// </summary>
        ToolHandlingBehavior ToolHandlingBehaviorLeft { get; }
        /// <summary>
        /// Tool handling behavior of the right head.
        /// </summary>
        ToolHandlingBehavior ToolHandlingBehaviorRight { get; }

        /// <summary>
        /// Special features of the left head.
        /// </summary>
        HeadSpecialFetures HeadFeaturesLeft { get; }
        /// <summary>
        /// Special features of the right head.
        /// </summary>
        HeadSpecialFetures HeadFeaturesRight { get; }

        /// <summary>
        /// Returns PalType such as "TELBEZO", "PreTc", "OEM"
        /// </summary>
        PALRobotType RobotType { get; }

        /// <summary>
        /// Constructs a code for the autosampler and which options it has.
        /// </summary>
        string AutosamplerTypeInformation { get; }
        
        /// <summary>
        /// Region setting of the robot.
        /// </summary>
        string Region { get; }
        
        /// <summary>
        /// Language setting of the robot.
        /// </summary>
        string Language { get; }
        
        /// <summary>
        /// Time zone setting of the robot.
        /// </summary>
        string TimeZone { get; }
    }
}
