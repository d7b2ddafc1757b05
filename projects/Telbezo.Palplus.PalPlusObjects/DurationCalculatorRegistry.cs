/*
 * Keeps one process-wide map from activity name to duration calculator, filled once by the static
 * constructor and later by the default method and XML loading. Persisted durations move through
 * PersistableDictionary: saving writes only persistable calculators, and loading merges the stored
 * durations into the registered ones.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using System.Collections.Generic;
    using System.Xml;

    using Telbezo.Palplus.Base.Exceptions;

    public static class DurationCalculatorRegistry
    {
        /// <summary>
        /// Keys are activity names; Dictionary.Add throws on a repeated name, so each name can be
        /// registered once.
        /// </summary>
        private static readonly IDictionary<string, IActivityDurationCalculator> calculators =
            new Dictionary<string, IActivityDurationCalculator>();

        /// <summary>
        /// Returns the live registry itself, so changes made through it change later lookups.
        /// </summary>
        public static IDictionary<string, IActivityDurationCalculator> Instances
        {
            get
            {
                return calculators;
            }
        }

        /// <summary>
        /// Constructing the persistable calculators here also registers them for measurements; a
        /// repeated ActivityName in these lists would throw and leave the type uninitialized.
        /// </summary>
        static DurationCalculatorRegistry()
        {
            //// Activities with deterministic duration
            AddRange(
                new IActivityDurationCalculator[]
                    {
                        new AspirateSyringeActivityDurationCalculator(), new BeepActivityDurationCalculator(), 
                        new CreateRuntimeException(), new DispenseSyringeActivityDurationCalculator(), 
                        new FastInjectSampleGcActivityDurationCalculator(), new FillingStrokesActivityDurationCalculator(), 
                        new InjectSampleGcActivityDurationCalculator(), new SetSignalActivityDurationCalculator(), 
                        new StartTimerActivityDurationCalculator(), new WaitActivityDurationCalculator(), 
                        new WaitForSyncSignalActivityDurationCalculator(), new WaitForTimerActivityDurationCalculator()
                    });

            //// Activities for which measurement is considered
            AddRange(
                new IActivityDurationCalculator[]
                    {
                        new ChangeToolActivityDurationCalculator(), new EmptySyringeActivtyDurationCalulator(), 
                        new LeaveObjectActivityDurationCalculator(), new MoveToHomeActivityDurationCalculator(), 
                        new MoveToObjectActivityDurationCalculator(), new PenetrateObjectActivityDurationCalculator(), 
                        new SetAgitatorActivityDurationCalculator(), new SetTemperatureActivityDurationCalculator(), 
                        new StartPurgeSyringeActivityDurationCalculator(), new StopPurgeSyringeActivityDurationCalculator(), 
                        new StartSpmeDesorbActivityDurationCalculator(), new StopSpmeDesorbActivityDurationCalculator(), 
                        new StartSpmeInjectActivityDurationCalculator(), new StopSpmeInjectActivityDurationCalculator(), 
                        new StartSpmeAdsorbActivityDurationCalculator(), new StopSpmeAdsorbActivityDurationCalculator(), 
                        new TransportVialActivityDurationCalculator(), new TransportVialHomeActivityDurationCalculator(), 
                        new PulsedSpmeContidioningActivityDurationCalculator()
                    });
        }

        /// <summary>
        /// Makes a persistable calculator starting at 10 seconds and subscribed to measurements; an
        /// already registered name makes Add throw ArgumentException.
        /// </summary>
        public static IActivityDurationCalculator DefaultActivityDurationCalculator(string activityName)
        {
            var result = new PersistableActivityDurationCalculator(activityName);

            calculators.Add(activityName, result);
            return result;
        }

        /// <summary>
        /// Each loaded entry either updates the Duration of a registered persistable calculator or
        /// is added as is; entries merged before a failure stay applied.
        /// </summary>
        public static void LoadFromXml(XmlReader reader)
        {
            var items = new PersistableDictionary<string, PersistableActivityDurationCalculator>();
            items.ReadXml(reader);

            foreach (var item in items)
            {
                AddOrUpdate(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Calculators that are not persistable are left out, so only learned durations are
        /// written, keyed by registry name.
        /// </summary>
        public static void SaveToXml(XmlWriter writer)
        {
            var items = new PersistableDictionary<string, PersistableActivityDurationCalculator>();

            foreach (var item in calculators)
            {
                var calculator = item.Value as PersistableActivityDurationCalculator;
                if (calculator != null)
                {
                    items.Add(item.Key, calculator);
                }
            }

            items.WriteXml(writer);
        }

        private static void AddRange(IEnumerable<IActivityDurationCalculator> items)
        {
            foreach (var item in items)
            {
                calculators.Add(item.ActivityName, item);
            }
        }

        /// <summary>
        /// Copies only Duration onto the registered instance, which keeps its observer
        /// subscription; the loaded instance is used only for names not yet registered.
        /// </summary>
        private static void AddOrUpdate(string activityName, PersistableActivityDurationCalculator item)
        {
            if (calculators.ContainsKey(activityName))
            {
                var existingCalculator = calculators[activityName] as PersistableActivityDurationCalculator;
                if (existingCalculator == null)
                {
                    // A name registered with a calculator that is not persistable cannot take a
                    // stored duration, so loading stops here.
                    throw
                        new PalInvalidOperationException(
                            string.Format("Duration of activity '{0}' is not (no longer) persisted!", activityName));
                }

                existingCalculator.Duration = item.Duration;
            }
            else
            {
                calculators.Add(activityName, item);
            }
        }
    }
}
