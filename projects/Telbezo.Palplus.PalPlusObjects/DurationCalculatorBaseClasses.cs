/*
 * Holds the three calculator bases the registry builds on: a plain base tying an activity name to
 * a seconds estimate, a persistable base whose estimate is a learned running average saved as XML
 * attributes, and a base for inject-sample activities that remembers when a timer was started so a
 * later wait can be estimated from the time left. Measurements reach a persistable calculator only
 * if its name-taking constructor ran, since that constructor registers it as an observer with
 * ActivityDurationMeasurement.
 */
namespace Telbezo.Palplus.PalPlusObjects
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.Performance;
    using Telbezo.Palplus.PalPlusApi;

    using NLog;

    /// <summary>
    /// ActivityName is the key the registry files each calculator under; CalculateDuration returns
    /// seconds and may use currentTime for timer bookkeeping.
    /// </summary>
    public abstract class ActivityDurationCalculator : IActivityDurationCalculator
    {
        protected ActivityDurationCalculator()
        {
        }

        protected ActivityDurationCalculator(string activityName)
        {
            this.ActivityName = activityName;
        }

        public string ActivityName { get; protected set; }

        public abstract int CalculateDuration(IActivityData activityData, int currentTime);

        /// <summary>
        /// Reads the parameter's SI value, then rounds up like the overload below.
        /// </summary>
        protected static int ConvertToSeconds(ParameterAccessor<double> parameter)
        {
            return ConvertToSeconds(parameter.QuantityValue.ValueSI);
        }

        /// <summary>
        /// Rounds up before converting, so 2.1 becomes 3; values beyond the int range make
        /// Convert.ToInt32 throw OverflowException.
        /// </summary>
        protected static int ConvertToSeconds(double timeInSeconds)
        {
            return Convert.ToInt32(Math.Ceiling(timeInSeconds));
        }
    }

    /// <summary>
    /// The XmlInclude list names the persisted subclasses so XmlSerializer accepts them where this
    /// base type is declared.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ChangeToolActivityDurationCalculator))]
    [XmlInclude(typeof(EmptySyringeActivtyDurationCalulator))]
    [XmlInclude(typeof(LeaveObjectActivityDurationCalculator))]
    [XmlInclude(typeof(MoveToHomeActivityDurationCalculator))]
    [XmlInclude(typeof(MoveToObjectActivityDurationCalculator))]
    [XmlInclude(typeof(PenetrateObjectActivityDurationCalculator))]
    [XmlInclude(typeof(SetAgitatorActivityDurationCalculator))]
    [XmlInclude(typeof(SetTemperatureActivityDurationCalculator))]
    [XmlInclude(typeof(StartPurgeSyringeActivityDurationCalculator))]
    [XmlInclude(typeof(StopPurgeSyringeActivityDurationCalculator))]
    [XmlInclude(typeof(StartSpmeDesorbActivityDurationCalculator))]
    [XmlInclude(typeof(StopSpmeDesorbActivityDurationCalculator))]
    [XmlInclude(typeof(StartSpmeInjectActivityDurationCalculator))]
    [XmlInclude(typeof(StopSpmeInjectActivityDurationCalculator))]
    [XmlInclude(typeof(StartSpmeAdsorbActivityDurationCalculator))]
    [XmlInclude(typeof(StopSpmeAdsorbActivityDurationCalculator))]
    [XmlInclude(typeof(TransportVialActivityDurationCalculator))]
    [XmlInclude(typeof(TransportVialHomeActivityDurationCalculator))]
    public class PersistableActivityDurationCalculator : ActivityDurationCalculator, IActivityDurationObserver, IXmlSerializable
    {
        protected static readonly Logger logger = LogManager.GetLogger(typeof(PersistableActivityDurationCalculator).FullName);

        /// <summary>
        /// Starting estimate in seconds for instances whose subclass sets no other, such as those
        /// made by the registry's default method or by deserialization.
        /// </summary>
        private const int defaultActivityDuration = 10;

        private double duration = defaultActivityDuration;

        public PersistableActivityDurationCalculator() : base()
        {
        }

        /// <summary>
        /// Only this constructor subscribes to measurements; an instance built by the parameterless
        /// one, as XML loading does, never learns from them.
        /// </summary>
        public PersistableActivityDurationCalculator(string activityName) : base(activityName)
        {
            ActivityDurationMeasurement.AddObserver(
                activityName,
                new UpdateDurationMeasurement(((IActivityDurationObserver)this).UpdateDurationMeasurement));
        }

        protected internal double Duration
        {
            get
            {
                return duration;
            }

            set
            {
                duration = value;
            }
        }

        /// <summary>
        /// Math.Round rounds halves to even, so an average of 2.5 is reported as 2 and 3.5 as 4.
        /// </summary>
        public override int CalculateDuration(IActivityData activityData, int currentTime)
        {
            try
            {
                return Convert.ToInt32(Math.Round(duration));
            }
            catch (Exception e)
            {
                var errorMessage = string.Format(
                    "Estimation of duration of activity {0} failed! Duration: {1}", 
                    activityData.ActivityName, 
                    duration);
                logger.ErrorException(errorMessage, e);

                // Only an overflow is turned into PalOperationFailedException; any other exception
                // is logged and rethrown unchanged.
                if (e is OverflowException)
                {
                    throw new PalOperationFailedException(errorMessage);
                }
                throw;
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Both attributes are optional: a missing one leaves the current ActivityName or Duration
        /// in place, while one present but with no value throws PalOperationFailedException.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader.MoveToAttribute("activityName"))
            {
                if (reader.ReadAttributeValue())
                {
                    this.ActivityName = reader.Value;
                }
                else
                {
                    throw
                        new PalOperationFailedException(
                            string.Format("{0}: Reading {1} failed!", GetType().Name, "activityName"));
                }
            }

            if (reader.MoveToAttribute("duration"))
            {
                if (reader.ReadAttributeValue())
                {
                    // Parsed with the invariant culture, so "12.5" reads the same on every machine
                    // locale.
                    Duration = Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    throw
                        new PalOperationFailedException(
                            string.Format("{0}: Reading {1} failed!", ActivityName, "duration"));
                }
            }

            // Returns from the attributes to the element and skips past it, including any content,
            // so the enclosing reader goes on at the next node.
            reader.MoveToElement();
            reader.Skip();
        }

        /// <summary>
        /// Writes attributes only; the enclosing element is written by the caller's serializer, and
        /// ReadXml reads the same two attribute names back.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartAttribute("activityName");
            writer.WriteValue(ActivityName);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("duration");
            writer.WriteValue(Duration);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Forwards to the protected virtual method so a subclass such as
        /// ChangeToolActivityDurationCalculator can filter measurements before they are averaged.
        /// </summary>
        void IActivityDurationObserver.UpdateDurationMeasurement(double measurement)
        {
            this.updateDurationMeasurement(measurement);
        }

        protected virtual void updateDurationMeasurement(double measurement)
        {
            // Measurements above 180 seconds count as 180, so one long run moves the average by at
            // most a fifth of that.
            var limitedMeasurement = Math.Min(measurement, 180);

            // get the weighted average
            var agregateDuration = 0.8 * duration + 0.2 * limitedMeasurement;

            // try to get the integer
            try
            {
                // The result is discarded; the conversion only tests that the new average still
                // fits an int, and a NaN measurement also fails here, so the old duration is kept
                // and a warning logged.
                Convert.ToInt32(Math.Round(agregateDuration));
                duration = agregateDuration;
            }
            catch (OverflowException e)
            {
                logger.WarnException(
                    string.Format("{0} updating duration failed! Measured duration is {1}.", ActivityName, measurement), 
                    e);
            }
        }
    }

    /// <summary>
    /// Per-instance timerState keeps the expected finish time for each timer id this calculator saw
    /// started, separately from the static map in TimerActivityDurationCalculator.
    /// </summary>
    internal abstract class InjectSampleActivityDurationCalculator : ActivityDurationCalculator
    {
        protected int defaultInjectSampleDuration;

        private readonly IDictionary<int, int> timerState = new Dictionary<int, int>();

        protected InjectSampleActivityDurationCalculator(string activityName, int defaultDuration)
            : base(activityName)
        {
            // A negative default is rejected, so every estimate this class returns is zero or
            // more.
            if (defaultDuration < 0)
            {
                throw new ArgumentException("defaultDuration");
            }

            this.defaultInjectSampleDuration = defaultDuration;
        }

        /// <summary>
        /// A non-null start timer wins; otherwise both wait parameters must be non-null to use the
        /// remembered timer; otherwise the default is returned.
        /// </summary>
        protected int CalculateDuration(
            ParameterAccessor<int> startTimerParameter, 
            ParameterAccessor<int> waitTimerParameter, 
            ParameterAccessor<double> waitTimeParameter, 
            int currentTime)
        {
            if (startTimerParameter != null)
            {
                return this.StoreStartingTimerAndReturnDefaultDuration(startTimerParameter.Value, currentTime);
            }

            if (waitTimerParameter != null && waitTimeParameter != null)
            {
                return
                    this.ConsiderStartingTimerAndReturnRealDuration(
                        waitTimerParameter.Value, 
                        waitTimeParameter.Value, 
                        currentTime);
            }

            return this.DefaultDuration();
        }

        /// <summary>
        /// Remove before Add replaces an earlier entry for the same timer instead of throwing; e.g.
        /// currentTime 100 with default 18 stores 118 and returns 18.
        /// </summary>
        protected int StoreStartingTimerAndReturnDefaultDuration(int startTimer, int currentTime)
        {
            this.timerState.Remove(startTimer);
            this.timerState.Add(startTimer, currentTime + this.defaultInjectSampleDuration);
            return this.defaultInjectSampleDuration;
        }

        /// <summary>
        /// An unknown timer yields the default; the entry stays stored, so later waits on the same
        /// timer reuse it.
        /// </summary>
        protected int ConsiderStartingTimerAndReturnRealDuration(int waitTimer, double waitTime, int currentTime)
        {
            var waitTimeInSeconds = ConvertToSeconds(waitTime);
            var duration = this.defaultInjectSampleDuration;

            if (this.timerState.ContainsKey(waitTimer))
            {
                // Remaining time is stored finish minus now plus the wait; e.g. stored 118, now
                // 110, wait 4.2 s rounded up to 5 gives 13, and a negative result becomes 0.
                duration = this.timerState[waitTimer] - currentTime + waitTimeInSeconds;
                if (duration < 0)
                {
                    duration = 0;
                }
            }

            return duration;
        }

        protected int DefaultDuration()
        {
            return this.defaultInjectSampleDuration;
        }
    }
}
