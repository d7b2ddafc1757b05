using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Provides methods to create model objects both from scratch and from an existing object.
    /// </summary>
    public class ActivityFactory
    {
        /// <summary>
        /// Service used by the parameterless Create overload; never null once constructed.
        /// </summary>
        private readonly IMachineDataService dataService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityFactory"/> class.
        /// </summary>
        /// <param name="dataService">The <see cref="IMachineDataService"/> to use for creating new activities.</param>
        /// <exception cref="ArgumentNullException">The given <paramref name="dataService"/> cannot be null.</exception>
        public ActivityFactory(IMachineDataService dataService)
        {
            if (dataService == null)
            {
                throw new ArgumentNullException("dataService");
            }

            this.dataService = dataService;
        }

        /// <summary>
        /// Creates an activity of the specified type.
        /// </summary>
        /// <typeparam name="TActivity">The type of the activity to create.</typeparam>
        /// <returns>Returns an activity of the specified type that has 
        /// been retrieved by the given <see cref="IMachineDataService"/>.</returns>
        /// <exception cref="PalInvalidResourceException">The requested activity type is not available on the controller.</exception>
        public TActivity Create<TActivity>()
            where TActivity : ActivityData, new()
        {
            return Create<TActivity>(this.dataService);
        }

        /// <summary>
        /// Creates an activity of the specified type.
        /// </summary>
        /// <typeparam name="TActivity">The type of the activity to create.</typeparam>
        /// <param name="machineDataService">The <see cref="IMachineDataService"/> to use for creating the activity.</param>
        /// <returns>Returns an activity of the specified type that has 
        /// been retrieved by the given <see cref="IMachineDataService"/>.</returns>
        /// <exception cref="PalInvalidResourceException">The requested activity type is not available on the controller.</exception>
        public static TActivity Create<TActivity>(IMachineDataService machineDataService)
            where TActivity : ActivityData, new()
        {
            if (machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }

            // Inherited attributes count, so a subclass without its own attribute uses its base
            // type's controller name. Only the first attribute found is used.
            object[] attributes = typeof(TActivity).GetCustomAttributes(typeof(ModelObjectAttribute), true);
            if (attributes.Length > 0)
            {
                ModelObjectAttribute attribute = attributes[0] as ModelObjectAttribute;

                // The controller is asked for the description under the attribute name. Null means
                // this activity type is not offered by the controller.
                IActivityDescriptionData description = machineDataService.GetActivityDescription(attribute.Name);
                if (description == null)
                {
                    throw new PalInvalidResourceException(string.Format("The specified type {0} is unavailable.", attribute.Name));
                }

                // The new() constraint only builds an empty object; it is usable once its
                // description is assigned.
                TActivity newActivity = new TActivity();
                newActivity.ActivityDescription = description;
                return newActivity;
            }

            // Reached only when TActivity carries no ModelObjectAttribute.
            throw new InvalidOperationException("Unsupported ActivityType specified.");
        }

        /// <summary>
        /// Creates a new instance of an existing object.
        /// </summary>
        /// <remarks>
        /// Any children and parameter values are only references. Manipulating them will result 
        /// in the same data being alterend as in the original obtained by the <see cref="IMachineDataService"/>.
        /// </remarks>
        /// <typeparam name="TActivity">The type of the acitivity to create.</typeparam>
        /// <param name="other">The data object to create the instance form.</param>
        /// <returns>Returns the new instance of the object or null if the given object is not supported.</returns>
        /// <exception cref="ArgumentNullException">The given <paramref name="other"/> parameter cannot be null.</exception>
        /// <exception cref="PalInvalidResourceException">The requested machine object type is not available.</exception>
        public static TActivity Create<TActivity>(IActivityData other)
            where TActivity : IActivityData
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            object[] attributes = typeof(TActivity).GetCustomAttributes(typeof(ModelObjectAttribute), true);
            if (attributes.Length > 0)
            {
                // Exact, case-sensitive name match keeps controller data from being wrapped in the
                // wrong model type. The non-public constructor below takes an ActivityData, so
                // other must be one at runtime or the invocation fails.
                if ((attributes[0] as ModelObjectAttribute).Name != other.ActivityName)
                {
                    throw new PalInvalidResourceException("The specified Activity is not compatible with the requested type.");
                }

                // Access to non-public stuff is only allowed via reflection.
                return (TActivity)typeof(TActivity)
                    .GetConstructor(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static, null, new[] { typeof(ActivityData) }, null)
                    .Invoke(new[] { other });
            }

            // Reached only when TActivity has no ModelObjectAttribute, so there is no name to
            // compare with.
            throw new InvalidOperationException("Unsupported Activity Type specified.");
        }
    }
}
