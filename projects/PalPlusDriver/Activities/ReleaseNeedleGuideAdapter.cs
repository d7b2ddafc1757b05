using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// The Arm will move the needle guide adapter towards station, the carrier will move backwards slightly, the carrier will release the needle guide adapter and move backwards, and the carrier will move back to home position.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ReleaseNeedleGuideAdapter")]
    public class ReleaseNeedleGuideAdapter : Activity
    {
        /// <summary>
        /// Creates new activity object for use in a Direct session.
        /// </summary>
        /// <param name="directExecutionSession">Execution session.</param>
        public ReleaseNeedleGuideAdapter(IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps an existing activity data object; only code in this assembly can build an activity
        /// this way.
        /// </summary>
        internal ReleaseNeedleGuideAdapter(ActivityData dataObject) : base(dataObject)
        {
        }

        /// <summary>
        /// Creates new activity object with default settings. 
        /// </summary>
        public ReleaseNeedleGuideAdapter()
        {
        }

        /// <summary>
        /// Activity type name.
        /// </summary>
        public new static string TypeName
        {
            get
            {
                // Must match the name in the DriverModelObject attribute above, since both
                // identify the same activity type.
                return "ReleaseNeedleGuideAdapter";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return typeof(ReleaseNeedleGuideAdapter).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }


        /// <summary>
        /// The first station the Arm will move the needle guide too when releasing.
        /// </summary>
        public IModuleReference AdapterStation
        {
            get
            {
                IModuleReference result;
                // Null means no adapter station was given; this class applies no default.
                if (TryGetValue<IModuleReference>("AdapterStation", out result))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["AdapterStation"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the AdapterStation parameter of the ReleaseNeedleGuideAdapter activity.
        /// </summary>
        public IParameterDefinition AdapterStation_Definition
        {
            get
            {
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("AdapterStation");
            }
        }

        /// <summary>
        /// If true the activity checks that the needle guide has in fact been released.
        /// </summary>
        public bool? CheckAdapterMounted
        {
            get
            {
                bool result;
                // Null means the check option was not set, which is distinct from an explicit
                // false.
                if (TryGetValue<bool>("CheckAdapterMounted", out result))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["CheckAdapterMounted"] = value;
            }
        }

        /// <summary>
        /// Meta data definition for the CheckAdapterMounted parameter of the ReleaseNeedleGuideAdapter activity.
        /// </summary>
        public IParameterDefinition CheckAdapterMounted_Definition
        {
            get
            {
                // The key must match the CheckAdapterMounted property key for the metadata to
                // describe that parameter.
                return (Definition as IParameterDefinitionContainer).GetParameterDefinition("CheckAdapterMounted");
            }
        }
    }
}
