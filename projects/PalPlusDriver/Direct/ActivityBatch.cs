/*
 * Holds an ordered list of activities that run together and later receive their results. The list
 * is filled through the constructors, Add and AddRange. SyncToken is set by the executing code,
 * marks the batch as started, and gates both IsCompelete and Results. UpdateResults pairs incoming
 * results with activities by position and stores an ActivityResult on each. Clear empties the list
 * and drops the token, so the batch reads as never executed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Direct
{
    public class ActivityBatch : IActivityBatch
    {
        /// <summary>
        /// Null until execution starts; IsCompelete returns false and Results throws while it is
        /// null.
        /// </summary>
        internal IAsyncResult SyncToken;
        public string Name { get; private set; }
        private readonly List<IActivity> _activities = new List<IActivity>();
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public ActivityBatch(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            Name = name;
        }

        public ActivityBatch(string name, IEnumerable<IActivity> activities)
            : this(name)
        {
            if (activities == null)
            {
                throw new ArgumentNullException("activities");
            }

            AddRange(activities);
        }

        public bool IsCompelete
        {
            get
            {
                if (SyncToken == null)
                    return false;
                return SyncToken.IsCompleted;
            }
        }

        public void Clear()
        {
            _activities.Clear();
            SyncToken = null;
        }

        /// <summary>
        /// Result order must match activity order: the i-th result goes to the i-th activity,
        /// checked by description name. A name mismatch throws DriverException. More results than
        /// activities throws ArgumentOutOfRangeException from the list indexer, and fewer results
        /// leave the trailing activities without a result.
        /// </summary>
        internal void UpdateResults(DirectExecutionSession session, IEnumerable<IActivityResultData> results)
        {
            int i = 0;
            foreach (var result in results)
            {
                IActivity activity = _activities[i++];
                // Each stored activity must be the concrete Activity type, otherwise this cast
                // throws InvalidCastException.
                Activity myact = (Activity)activity;
                if (!myact.Description.Equals(result.ActivityDescription.DescriptionName))
                    throw new DriverException(
                        String.Format("Activity Batch Result mismatch {0} {1}", myact.Description,
                                      result.ActivityDescription));

                // Local time at which the result was received, set before the result itself is
                // stored.
                myact.FinishedTime = DateTime.Now;
                UpdateResult(myact, result);
            }
        }

        private void UpdateResult(Activity theActivity, IActivityResultData activityResultData)
        {
            theActivity.Result = new ActivityResult(theActivity, activityResultData);
            if (logger.IsTraceEnabled)
            {
                logger.Trace(theActivity.Result.GetExecutionLog());
            }
        }

        public int Count
        {
            get { return _activities.Count; }
        }

        public void Add(IActivity activity)
        {
            _activities.Add(activity);
        }

        public void AddRange(IEnumerable<IActivity> collection)
        {
            _activities.AddRange(collection);
        }

        public bool Contains(IActivity activity)
        {
            return _activities.Contains(activity);
        }

        public bool Remove(IActivity activity)
        {
            return _activities.Remove(activity);
        }

        public IEnumerable<IActivityResult> Results
        {
            get
            {
                // This is an iterator body, so the check runs when enumeration starts, not when
                // the property is read.
                if (SyncToken == null)
                    throw new DriverOperationFailedException(
                        "The ActivityBatch has not been executed. Use the DirectService's Session ExecuteActivityBatch to execute a Batch.");
                foreach (var activity in _activities)
                {
                    yield return activity.Result;
                }
            }
        }

        public IEnumerator<IActivity> GetEnumerator()
        {
            return _activities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _activities.GetEnumerator();
        }

        public override string ToString()
        {
            // For example, a batch named Prep with three activities gives [ActivityBatch:Prep
            // (3)].
            return string.Format("[ActivityBatch:{0} ({1})]", Name, Count);
        }
    }
}
