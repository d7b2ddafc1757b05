using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>A definition wrapper class for the PlayMelody DriverModelType</summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Activity, "PlayMelody")]
    public class PlayMelody : Activity
    {
        /// <summary>Constructor for creating active objects</summary>
        /// <param name="directExecutionSession">Direct execution session experienced by the host object</param>
        public PlayMelody(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }
        /// <summary>Constructor for internal use (directly wrapping a data object)</summary>
        internal PlayMelody(PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }
        /// <summary>Constructor for creating passive object for serialization purposes</summary>
        public PlayMelody()
        {
        }
        /// <summary>Gets the object type name</summary>
        public static string TypeName
        {
            // Must match the attribute name so lookups by TypeName find this class.
            get { return @"PlayMelody"; }
        }
        private static DriverModelObjectAttribute MetadataInternal
        {
            get
            {
                // Inherit false: a derived type without its own attribute makes attrs[0] throw.
                var attrs = typeof(PlayMelody).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return attrs[0] as DriverModelObjectAttribute;
            }
        }
        /// <summary>Gets or sets the MelodyName parameter</summary>
        public string MelodyName
        {
            get
            {
                string value;
                // A stored empty string returns as "", while a missing key returns null.
                if (TryGetValue<string>("MelodyName", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["MelodyName"] = value; }
        }
        /// <summary>Gets the definition of the MelodyName parameter</summary>
        public IParameterDefinition MelodyName_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("MelodyName"); }
        }
        /// <summary>Gets or sets the BeatFactor parameter</summary>
        public double? BeatFactor
        {
            get
            {
                double value;
                // Null means no BeatFactor was given, distinct from 0.0.
                if (TryGetValue<double>("BeatFactor", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["BeatFactor"] = value; }
        }
        /// <summary>Gets the definition of the BeatFactor parameter</summary>
        public IParameterDefinition BeatFactor_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("BeatFactor"); }
        }

        /// <summary>Enumeration of options for the PlaybackMode parameter</summary>
        public enum PlaybackModeOptions
        {
            /// <summary>
            /// Stored values for PlaybackMode; renumbering changes the meaning of saved settings.
            /// </summary>
            WaitForCompletion = 0,
            PlayAndProceed = 1,
        }

        /// <summary>Convenience property for getting the PlaybackMode item enumeration value</summary>
        public PlayMelody.PlaybackModeOptions PlaybackMode_Enum
        {
            // Throws when PlaybackMode is unset, because null prints as an empty string that
            // Enum.Parse rejects.
            get { return (PlayMelody.PlaybackModeOptions)global::System.Enum.Parse(typeof(PlayMelody.PlaybackModeOptions), PlaybackMode.ToString()); }
            // Writing the enum goes through PlaybackMode, so both views stay in step.
            set { PlaybackMode = (int)value; }
        }
        /// <summary>Gets or sets the PlaybackMode parameter</summary>
        public int? PlaybackMode
        {
            get
            {
                int value;
                if (TryGetValue<int>("PlaybackMode", out value))
                {
                    return value;
                }
                return null;
            }
            set
            { this["PlaybackMode"] = value; }
        }
        /// <summary>Gets the definition of the PlaybackMode parameter</summary>
        public IParameterDefinition PlaybackMode_Definition
        {
            get { return (this.Definition as IParameterDefinitionContainer).GetParameterDefinition("PlaybackMode"); }
        }
    }
}
