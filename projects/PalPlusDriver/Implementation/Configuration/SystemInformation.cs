/*
 * Holds descriptive data about the driver and the connected autosampler for display, and converts
 * the local clock to the robot's clock. Driver code fills the properties through their internal
 * setters, and System.ComponentModel attributes group, label and lock them in a property grid.
 * GetCurrentRobotDateTime measures the offset between local time and robot time once through
 * MachineMaintenanceService and caches it in palTimeOffSet. Every later call applies that offset
 * to DateTime.Now until ResetPalTimeOffset clears the cache.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.Configuration
{
  using System;

  using Telbezo.Palplus.Integration.Driver;
  using Telbezo.Palplus.PalPlusApi;
  using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
  using ISystemInformation = Telbezo.Palplus.Integration.Driver.ISystemInformation;

  using NLog;

  internal class SystemInformation : ISystemInformation
  {
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Local time minus robot time, cached after the first successful query; null means not yet
    /// measured.
    /// </summary>
    private TimeSpan? palTimeOffSet;

    /// <summary>
    /// May be null; GetCurrentRobotDateTime then falls back to the local clock and never fills the
    /// cache.
    /// </summary>
    internal IMachineMaintenanceService MachineMaintenanceService { get; set; }

    internal SystemInformation()
    {
    }

    /// <summary>
    /// Clears the cached offset, so the next GetCurrentRobotDateTime call with a service present
    /// queries the robot again instead of reusing the old difference.
    /// </summary>
    internal void ResetPalTimeOffset()
    {
      this.palTimeOffSet = null;
    }

    #region Public Methods

    public DateTime GetCurrentRobotDateTime()
    {
      // Without the service, the local time is returned unchanged and palTimeOffSet stays
      // untouched.
      if (this.MachineMaintenanceService == null)
      {
        return DateTime.Now;
      }

      try
      {
        if (this.palTimeOffSet == null)
        {
          // Example: if local time is 10:00:05 when the robot reports 10:00:00, the offset is 5
          // seconds; a later call at local 10:30:05 returns 10:30:00 without contacting the robot.
          var robotTime = this.MachineMaintenanceService.GetDateTime();
          this.palTimeOffSet = DateTime.Now.Subtract(robotTime);
        }

        return DateTime.Now.Subtract(this.palTimeOffSet.Value);
      }
      catch (Exception e)
      {
        logger.ErrorException(nameof(this.GetCurrentRobotDateTime), e);
        // If GetDateTime throws, the offset stays null, so the next call tries the robot again;
        // either way the failure is logged and the caller receives DateTime.MaxValue instead of a
        // time.
        return DateTime.MaxValue;
      }
    }


    #endregion
    #region Driver Information

    /// <summary>
    /// Category, DisplayName and ReadOnly only affect how a property grid shows these values; the
    /// setters are internal, so only the driver's own assembly can change them.
    /// </summary>
    [System.ComponentModel.Category("Driver")]
    [System.ComponentModel.DisplayName("Driver Software Version")]
    [System.ComponentModel.ReadOnly(true)]
    public Version DriverVersion { get; internal set; }

    [System.ComponentModel.Category("Driver")]
    [System.ComponentModel.DisplayName("Driver Product Version")]
    [System.ComponentModel.ReadOnly(true)]
    public string DriverProductVersion { get; internal set; }

    [System.ComponentModel.Category("Driver")]
    [System.ComponentModel.DisplayName("Edition")]
    [System.ComponentModel.ReadOnly(true)]
    [System.ComponentModel.Description("The Edition of the driver")]
    public string Edition { get; internal set; }

    #endregion

    #region Autosampler Information

    /// <summary>
    /// Shares the display name Edition with the driver's Edition; the two are told apart by their
    /// categories, Driver and System.
    /// </summary>
    [System.ComponentModel.Category("System")]
    [System.ComponentModel.DisplayName("Edition")]
    [System.ComponentModel.ReadOnly(true)]
    [System.ComponentModel.Description("The Edition of the Autosampler")]
    public string AutosamplerEdition { get; internal set; }

    [System.ComponentModel.Category("System")]
    [System.ComponentModel.DisplayName("Encryption")]
    [System.ComponentModel.ReadOnly(true)]
    [System.ComponentModel.Description("The Encryption type of the Autosampler")]
    public string AutosamplerEncryprion { get; internal set; }

    [System.ComponentModel.Category("System")]
    [System.ComponentModel.DisplayName("System Name")]
    [System.ComponentModel.ReadOnly(true)]
    public string SystemName { get; internal set; }

    [System.ComponentModel.Category("System")]
    [System.ComponentModel.DisplayName("Software Version")]
    [System.ComponentModel.ReadOnly(true)]
    [System.ComponentModel.Description("The version of the software running on the Autosampler if the Driver is connected.")]
    public Version AutosamplerSoftwareVersion { get; internal set; }

    [System.ComponentModel.Category("System")]
    [System.ComponentModel.DisplayName("Product Version")]
    [System.ComponentModel.ReadOnly(true)]
    [System.ComponentModel.Description("The product version of the software running on the Autosampler if the Driver is connected.")]
    public string AutosamplerProductVersion { get; internal set; }

    [System.ComponentModel.Category("System")]
    [System.ComponentModel.DisplayName("Protocol Version")]
    [System.ComponentModel.Description("The version of the communication protocol used by the connected Autosampler. The Driver needs to be compatible to this protocol version in order to be able to communicate with the Autosampler.")]
    [System.ComponentModel.ReadOnly(true)]
    public Version AutosamplerProtocolVersion { get; internal set; }

    [System.ComponentModel.Category("System")]
    [System.ComponentModel.DisplayName("Serial Number")]
    [System.ComponentModel.Description("The serial number of the connected Autosampler.")]
    [System.ComponentModel.ReadOnly(true)]
    public string AutoSamplerSerialNumber { get; internal set; }

    /// <summary>
    /// The two head behaviors also feed AutosamplerTypeInformation, where Undefined on either side
    /// rules out Dual Head.
    /// </summary>
    [System.ComponentModel.Category("Head")]
    [System.ComponentModel.DisplayName("Left tool handling")]
    [System.ComponentModel.Description("Type of Tool Handling behavior of the left Head")]
    [System.ComponentModel.ReadOnly(true)]
    public ToolHandlingBehavior ToolHandlingBehaviorLeft { get; internal set; }

    [System.ComponentModel.Category("Head")]
    [System.ComponentModel.DisplayName("Right tool handling")]
    [System.ComponentModel.Description("Type of Tool Handling behavior of the right Head")]
    [System.ComponentModel.ReadOnly(true)]
    public ToolHandlingBehavior ToolHandlingBehaviorRight { get; internal set; }

    [System.ComponentModel.Category("Head")]
    [System.ComponentModel.DisplayName("Left features")]
    [System.ComponentModel.Description("The special Features of the left Head")]
    [System.ComponentModel.ReadOnly(true)]
    public HeadSpecialFetures HeadFeaturesLeft { get; internal set; }

    [System.ComponentModel.Category("Head")]
    [System.ComponentModel.DisplayName("Right features")]
    [System.ComponentModel.Description("The special Features of the right Head")]
    [System.ComponentModel.ReadOnly(true)]
    public HeadSpecialFetures HeadFeaturesRight { get; internal set; }

    [System.ComponentModel.Category("System")]
    [System.ComponentModel.DisplayName("Type Information")]
    [System.ComponentModel.Description("Autosampler Information")]
    [System.ComponentModel.ReadOnly(true)]
    public string AutosamplerTypeInformation
    {
      get
      {
        // Both heads defined gives Dual Head whatever their behaviors are; otherwise only the left
        // head's behavior is examined.
        if (this.ToolHandlingBehaviorLeft != ToolHandlingBehavior.Undefined
            && this.ToolHandlingBehaviorRight != ToolHandlingBehavior.Undefined)
        {
          return $"Dual Head";
        }

        switch (this.ToolHandlingBehaviorLeft)
        {
          case ToolHandlingBehavior.RoboticToolChange:
            {
              return "Robotic Tool Change - RTC";
            }

          case ToolHandlingBehavior.RoboticSampleInjection:
            {
              return "Robotic Sample Injection - RSI";
            }

          case ToolHandlingBehavior.LiquidSampleInjection:
            {
              return "Liquid Sample Injection - LSI";
            }
        }

        // Reached for a left behavior outside the three cases, including a right-only setup: left
        // Undefined with right RoboticToolChange gives an empty string.
        return string.Empty;
      }
    }

    [System.ComponentModel.Category("System")]
    [System.ComponentModel.DisplayName("Robot Type")]
    [System.ComponentModel.Description("Autosampler Type shortcut")]
    [System.ComponentModel.ReadOnly(true)]
    public PALRobotType RobotType { get; internal set; }

    /// <summary>
    /// Unlike the properties above, the regional settings carry no ReadOnly attribute, though their
    /// setters are still internal.
    /// </summary>
    [System.ComponentModel.Category("Regional Settings")]
    [System.ComponentModel.DisplayName("Region")]
    [System.ComponentModel.Description("The robots region culture")]
    public string Region { get; internal set; }

    [System.ComponentModel.Category("Regional Settings")]
    [System.ComponentModel.DisplayName("Language")]
    [System.ComponentModel.Description("The robots display language")]
    public string Language { get; internal set; }

    [System.ComponentModel.Category("Regional Settings")]
    [System.ComponentModel.DisplayName("Time Zone")]
    [System.ComponentModel.Description("The robots time zone")]
    public string TimeZone { get; internal set; }

    #endregion
  }
}
