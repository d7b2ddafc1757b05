/*
 * Process-wide static registry that maps activity names to UpdateDurationMeasurement observers,
 * shared by all callers through one concurrent dictionary.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Telbezo.Palplus.Base.Performance
{
    public class ActivityDurationMeasurement
    {
        private static readonly IDictionary<string, UpdateDurationMeasurement> dictionary = new ConcurrentDictionary<string, UpdateDurationMeasurement>();

        public static void AddObserver(string activityName, UpdateDurationMeasurement observer)
        {
            // Because Add is called through IDictionary, registering a second observer under the
            // same name throws an ArgumentException.
            dictionary.Add(activityName, observer);
        }

        public static bool TryGetObserver(string activityName, out UpdateDurationMeasurement observer)
        {
            return dictionary.TryGetValue(activityName, out observer);
        }
    }
}
