/*
 * Declares the PlayMelody activity as an ActivityData subclass with a string MelodyName, a double
 * BeatFactor and an int PlaybackMode. Each is handed out as a fresh ParameterAccessor keyed by its
 * property name.
 */
namespace Telbezo.Palplus.PalPlusObjects.Activities {
	using Telbezo.Palplus.Base;
	using Telbezo.Palplus.PalPlusApi;

    [ModelObject(ModelObjectType.Activity, "PlayMelody")]
    public class PlayMelody : ActivityData
    {
        internal PlayMelody(ActivityData dataObject)
            : base(dataObject)
        {
        }

		public PlayMelody() : base()
        {
        }

		public static string TypeName
		{
			get 
			{
				return Metadata.Name;
			}
		}

		private static ModelObjectAttribute Metadata
		{
			get
			{
				return typeof(PlayMelody).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
			}
		}        
        
        public ParameterAccessor<string> MelodyName
        {
            get 
            {
                // This is the only string-typed parameter among these activities, and this class
                // does not reject an empty or null name.
                return new ParameterAccessor<string>(this, "MelodyName");
            }
        }

        public ParameterAccessor<double> BeatFactor
        {
            get 
            {
                return new ParameterAccessor<double>(this, "BeatFactor");
            }
        }

        public ParameterAccessor<int> PlaybackMode
        {
            get 
            {
                return new ParameterAccessor<int>(this, "PlaybackMode");
            }
        }
    }
}
