/*
 * Estimates how many strokes each smart tool performs per sample and writes that figure to the
 * tool's smart child objects. ResetData, called when a batch starts, reads every tool with the
 * IToolWithSmartInterface capability and records its current stroke count. UpdateOnBatchFinished,
 * called when the batch ends, compares each tool's count with that baseline and divides by the
 * number of samples that used the tool. The write happens only when every sample in the batch
 * finished and the whole-number average reaches the configured minimum. A lock guards the list of
 * per-tool trackers, which ResetData replaces and UpdateOnBatchFinished copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using NLog;

namespace Telbezo.Palplus.Scheduler.Execution
{
    internal class StrokesPerSampleTracker
    {
        private readonly IMachineLayerAccess _machineLayerAccess;
        /// <summary>
        /// The threshold for the integer average of strokes per sample; below it nothing is
        /// written.
        /// </summary>
        private readonly int _minimalStrokesPerSampleToConsider;
        private readonly List<ToolStrokesTracker> _toolTrackers = new List<ToolStrokesTracker>();
        private readonly object _lock = new object();

        public StrokesPerSampleTracker(IMachineLayerAccess machineLayerAccess, int minimalStrokesPerSampleToConsider)
        {
            _machineLayerAccess = machineLayerAccess;
            _minimalStrokesPerSampleToConsider = minimalStrokesPerSampleToConsider;
        }

        public void ResetData()
        {
            // The Select is deferred. The references are produced, and each ToolStrokesTracker
            // reads its baseline from the machine layer, only when ToList runs inside the lock
            // below.
            IEnumerable<MachineObjectReference> requiredRefs = _machineLayerAccess.GetMachineObjects(
                MachineObjectReference.FromCapability("IToolWithSmartInterface"),
                ParameterFragment.MetaData | ParameterFragment.Value, true).Select(mo => mo.GetReference());

            lock (_lock)
            {
                // The previous batch's trackers are dropped, so a tool removed since then is no
                // longer tracked and a newly added one starts being tracked here.
                _toolTrackers.Clear();
                _toolTrackers.AddRange(requiredRefs.Select(CreateToolStrokesTracker).ToList());
            }
        }

        private ToolStrokesTracker CreateToolStrokesTracker(MachineObjectReference tool)
        {
            return new ToolStrokesTracker(this, tool);
        }

        public void UpdateOnBatchFinished(ISampleBatch batch)
        {
            // Copied once so that the state check and each tracker's usage count work on the same
            // samples.
            var samples = batch.Samples.ToList();
            // we update only in the case that all samples have been processed, otherwise
            // we would have to store information about all samples that should still be processed and
            // we couldn't update the strokes count because the sample might be aborted and then it would
            // result in a wrong average
            var allFinished = samples.Any(s => s.State != SampleState.Finished);
            // This is true when any sample is not Finished, and then no tracker is updated. An
            // empty batch passes the check, and each tracker then finds zero usage.
            if (allFinished)
            {
                return;
            }

            List<ToolStrokesTracker> threadSafeToolTrackers;
            lock (_lock)
            {
                // Iterating a copy lets the machine-layer calls below run without holding the
                // lock, while ResetData may replace the list.
                threadSafeToolTrackers = _toolTrackers.ToList();
            }

            foreach (var tracker in threadSafeToolTrackers)
            {
                tracker.UpdateUsageInSamples(samples);
            }
        }

        private class ToolStrokesTracker
        {
            private static readonly Logger Logger = LogManager.GetLogger(typeof (ToolStrokesTracker).FullName);

            private readonly StrokesPerSampleTracker _parent;

            private readonly MachineObjectReference _toolReference;

            /// <summary>
            /// int.MinValue marks a baseline that could not be read; UpdateUsageInSamples then does
            /// nothing.
            /// </summary>
            private readonly int _initialStrokesCount;
            private int _usageInSamples;

            public ToolStrokesTracker(StrokesPerSampleTracker parent, MachineObjectReference toolReference)
            {
                if (toolReference == null)
                {
                    throw new ArgumentNullException("toolReference");
                }
                _parent = parent;
                _toolReference = toolReference;
                // The baseline is read once, in the constructor, so the tracker must be created
                // before the batch's samples run.
                _initialStrokesCount = GetCurrentStrokesCount();
                Logger.Info(string.Format("Tool with ID {0} has {1} strokes before the batch execution started.",
                    toolReference.ObjectId, _initialStrokesCount));
            }

            /// <summary>
            /// Reads the parent's machine-layer access, so every tracker uses the same instance.
            /// </summary>
            private IMachineLayerAccess MachineLayerAccess
            {
                get { return _parent._machineLayerAccess; }
            }

            public void UpdateUsageInSamples(IEnumerable<ISample> samples)
            {
                if (_initialStrokesCount == int.MinValue)
                {
                    Logger.Warn(
                        string.Format(
                            "Initial sample count of tool with ID {0} could not be saved at the beginning of the batch and will not be updated",
                            _toolReference.ObjectId));
                    return;
                }

                // we store how many samples contained the tool
                _usageInSamples = samples.Count(sample => sample.Context.Environment.ToolsUsed.Contains(_toolReference));

                // maybe the tool was not used at all - we can skip further calculations
                if (_usageInSamples == 0)
                {
                    return;
                }

                int currentStrokes = GetCurrentStrokesCount();

                // if the tool is not found anymore we skip too
                if (currentStrokes == int.MinValue)
                {
                    Logger.Warn(
                        string.Format(
                            "Tool with ID {0} not available, its samples counter will not be updated",
                            _toolReference.ObjectId));
                    return;
                }

                // For example, a baseline of 100 and a current count of 125 give 25. With 3 using
                // samples, 25/3 is 8 in integer division, so with a minimum of 5 the update is
                // written as "25/3", and with a minimum of 10 it is skipped.
                int strokesDifference = currentStrokes - _initialStrokesCount;
                if (strokesDifference/_usageInSamples >= _parent._minimalStrokesPerSampleToConsider)
                {
                    // we got enough strokes for each of the used samples, let's execute
                    // the update transaction to write it to the machine layer
                    /*
                     The object should be :
                     - tool
                        - head
                           - toolsmartobject
                     */
                    IMachineObjectData toolData = MachineLayerAccess.GetMachineObject(_toolReference).CreateUpdateObject();
                    // Every smart child gets the same increment string, although
                    // GetCurrentStrokesCount reads only the first one.
                    foreach (var smartToolData in GetSmartChildrenData(toolData))
                    {
                        IMachineObjectData updateSmartToolData = smartToolData.CreateUpdateObject();
                        // InvariantCulture keeps the numbers as plain digits whatever the thread
                        // culture is. The raw difference and the sample count are sent, not the
                        // truncated average.
                        string updateCounter = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                            "{0}/{1}", strokesDifference, _usageInSamples);
                        updateSmartToolData.SetValue("StrokesInSamplesIncrement", updateCounter);
                        MachineLayerAccess.SaveMachineObject(updateSmartToolData);
                    }
                    Logger.Info(string.Format("Tool with ID {0} has performed {1} strokes during the execution " +
                            "of {2} sample, smart object usage data updated.",
                            _toolReference.ObjectId, strokesDifference, _usageInSamples));
                }
                else
                {
                    Logger.Info(string.Format("Tool with ID {0} has only performed {1} strokes during the batch execution, " +
                        "smart object usage data will not be updated.",
                        _toolReference.ObjectId, strokesDifference));
                }
            }

            /// <summary>
            /// Each child reference is fetched once to test for the IToolSmartObject capability,
            /// and those that pass are fetched again with the extra flag. The result is lazy, so
            /// these calls happen only when it is enumerated.
            /// </summary>
            private IEnumerable<IMachineObjectData> GetSmartChildrenData(IMachineObjectData toolDataObject)
            {
                return toolDataObject.Children.Where(ch => MachineLayerAccess.GetMachineObject(ch).
                    MachineObjectDescription.HasCapability("IToolSmartObject"))
                    .Select(reference => MachineLayerAccess.GetMachineObject(reference, true));
            }
            
            /// <summary>
            /// Gets the current strokes count from the touch probe smart class.
            /// If any data is null, int.MinValue is returned to indicate
            /// that the number could not be retrieved.
            /// </summary>
            /// <returns></returns>
            private int GetCurrentStrokesCount()
            {
                var toolData = MachineLayerAccess.GetMachineObject(_toolReference, true);
                if (toolData == null)
                {
                    return int.MinValue;
                }

                var smartObjects = GetSmartChildrenData(toolData);
                var smartObject = smartObjects.FirstOrDefault();
                // Only the first smart child is read, and a tool without one yields int.MinValue,
                // just like a missing tool.
                return smartObject != null ? smartObject.GetValue<int>("UpToDateStrokesCount") : int.MinValue;
            }

        }
    }
}
