/*
 * Keeps the main screen's module entries, built from the module entries in the terminal settings,
 * in step with machine-object change notifications and subscription values, and tells observers
 * when they changed. Callers only enqueue actions; one background thread runs them in order, and
 * it alone touches the cache, the subscription records and the module entries. That work sets
 * moduleEntriesDirty, and while Enabled is true a Windows Forms timer checks the flag on each tick
 * and raises ModulesChanged, so observers hear of changes at the timer's pace rather than once per
 * change. Calls go in the order construct, Enabled and updates, then Deactivate or Dispose, which
 * releases the queue the enqueueing members need.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;
using NLog;

using EventHandler = System.EventHandler;
using Timer = System.Windows.Forms.Timer;

namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
  public class ModuleUpdater : IDisposable
  {
    private static readonly Logger logger = LogManager.GetLogger(typeof(ModuleUpdater).FullName);

    #region fields

    /// <summary>
    /// Resolves module icons and the wear-level images named in GetWearLevelImage.
    /// </summary>
    private readonly ITerminalImageLocator imageLocator;
    /// <summary>
    /// Source of machine objects for the settings queries, for ancestor lookups and for
    /// per-parameter fetches when the cache has no entry.
    /// </summary>
    private readonly IMachineDataService dataService;
    /// <summary>
    /// Read once in the constructor, so a settings change takes effect only in a new instance.
    /// </summary>
    private readonly TimeSpan updateInterval;
    private Thread updaterThread;
    private Timer timer;
    /// <summary>
    /// The flags are volatile because they are written on one thread and read on another: stop by
    /// the updater loop, moduleEntriesDirty by the timer tick that clears it.
    /// </summary>
    private volatile bool enabled;
    private volatile bool stop;
    private volatile bool disposed;
    private volatile bool moduleEntriesDirty;

    /// <summary>
    /// Last known value per object id and parameter name; entries are only added, never removed,
    /// and only updater tasks read or write them.
    /// </summary>
    private readonly List<SubscriptionData> parameterEntries = new List<SubscriptionData>();
    /// <summary>
    /// The list behind Modules, rebuilt in full by updateData and pruned and refreshed by
    /// updateModuleEntries.
    /// </summary>
    private readonly SafeList<ModuleUpdater.ModuleData> moduleEntries = new SafeList<ModuleUpdater.ModuleData>();
    /// <summary>
    /// Machine objects keyed by object id for the configured modules, rebuilt by loadModuleData and
    /// patched by updateCache and updateModuleData on the updater thread.
    /// </summary>
    private readonly IDictionary<Guid, IMachineObjectData> cache = new Dictionary<Guid, IMachineObjectData>();

    /// <summary>
    /// Single consumer: only the updater thread dequeues, so queued actions never run at the same
    /// time as each other.
    /// </summary>
    private BlockingQueue<Action> updaterTasks = new BlockingQueue<Action>();

    #endregion

    #region constructor
    /// <summary>
    /// Starts the updater thread at once; it idles until Enabled or an update enqueues work.
    /// </summary>
    public ModuleUpdater(TerminalController controller)
    {
        if (controller == null)
        {
            throw new ArgumentNullException("controller");
        }

        dataService = controller.MachineServices.DataService;
        imageLocator = controller.ImageLocator;

        // read update interval from terminal settings
        TerminalSettings settings = TerminalSettings.Instance;
        // The setting is in milliseconds and becomes the timer's tick interval.
        updateInterval = TimeSpan.FromMilliseconds(settings.MainScreen.UpdateInterval);

        updaterThread = new Thread(
            () =>
                {
                    while (!this.stop)
                    {
                        try
                        {
                            // Waits up to 60 seconds; a null result means nothing arrived, and the
                            // loop goes back to check stop.
                            Action task = this.updaterTasks.TryDequeue(60000);
                            if (task != null)
                            {
                                task();
                            }
                        }
                        catch (PalException ex)
                        {
                            // log and ignore PalExceptions
                            ModuleUpdater.logger.InfoException("PalException in updater-thread encountered - exception is ignored.", ex);
                        }

                        catch (ThreadAbortException ex)
                        {
                            // The abort is logged and then propagated, which ends the loop.
                            ModuleUpdater.logger.InfoException("Updater-thread is terminated by an abort request.", ex);
                            throw;
                        }
                        catch (Exception ex)
                        {
                            // log critical exception and terminate
                            ModuleUpdater.logger.ErrorException("Unexpected exception in updater-thread! Main-screen updates will no longer work!", ex);
                            // Rethrowing leaves the loop and ends the updater thread, so no queued
                            // action runs after this.
                            throw;
                        }
                    }
                });
        updaterThread.Name = "Module(s)-Updater-Thread";
        // A background thread does not keep the process alive at shutdown.
        updaterThread.IsBackground = true;
        updaterThread.Start();
    }
    #endregion

    #region IDisposable
    public void Dispose()
    {
        // The flag makes repeated Dispose calls no-ops; Deactivate also has its own stop guard.
        if (!this.disposed)
        {
            this.disposed = true;
            this.Deactivate();
        }
    }
    #endregion

    #region notifications

    /// <summary>
    /// Raised from the timer tick, and only when moduleEntriesDirty is set.
    /// </summary>
    public event EventHandler ModulesChanged;

    #endregion

    #region properties

    internal IEnumerable<ModuleData> Modules
    {
        // Returns an array, so callers can enumerate it while the updater thread changes the list.
        get { return this.moduleEntries.ToArray(); }
    }

    internal bool Enabled
    {
        get
        {
            return this.enabled;
        }
        set
        {
            // Only a real change acts, so setting the same value twice neither queues a second
            // reload nor creates a second timer.
            if (value != this.enabled)
            {
                this.enabled = value;
                if (this.enabled)
                {
                    this.updaterTasks.Enqueue(
                        () =>
                            {
                                // workaround to provide an update of the module-entries when assigning new terminal-group
                                this.loadModuleData();
                                // Set after the reload so the first tick after enabling raises
                                // ModulesChanged even when nothing differed, and even when the
                                // reload failed and only logged.
                                this.moduleEntriesDirty = true;
                            });
                    // The timer starts before the queued reload has run, so early ticks may find
                    // the flag still clear.
                    this.startUpdateTimer();
                }
                else
                {
                    // Queued updates keep running while disabled; they only set the flag, which is
                    // reported after the next enable.
                    this.stopUpdateTimer();
                }
            }
        }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Stops the updater thread and releases the queue; the stop flag keeps a second call from
    /// doing anything.
    /// </summary>
    internal void Deactivate()
    {
        if (!this.stop)
        {
            // Set before the wake-up task is queued so the loop sees it as soon as that task has
            // run.
            this.stop = true;

            // enqueue an empty task to make sure waiting updater-thread will receive new job to process
            this.updaterTasks.Enqueue(() => { });

            // wait for the updater-thread to terminate properly
            this.updaterThread.Join(15000);
            // Join waits at most 15 seconds; the reference is dropped whether or not the thread
            // has ended by then.
            this.updaterThread = null;

            // dispose blocking queue
            if (this.updaterTasks != null)
            {
                this.updaterTasks.Dispose();
                this.updaterTasks = null;
            }
        }
    }

    /// <summary>
    /// Returns at once; the arguments are captured and applied later on the updater thread.
    /// </summary>
    internal void UpdateModule(IMachineObjectData machineObject, MachineObjectChangedType changeType)
    {
        this.updaterTasks.Enqueue(
            () =>
            {
                this.updateModule(machineObject, changeType);
                // Marked dirty whatever the outcome, so every such call leads to one
                // ModulesChanged on a later tick.
                this.moduleEntriesDirty = true;
            });
    }

    #endregion

    #region private methods
    /// <summary>
    /// Updated refreshes one cached object and re-syncs the entries; Removed drops the object from
    /// the cache, after which updateModuleEntries discards any module whose parent is gone; every
    /// other change type rebuilds everything.
    /// </summary>
    private void updateModule(IMachineObjectData machineObject, MachineObjectChangedType changeType)
    {
        if (changeType == MachineObjectChangedType.Updated)
        {
            // get *all* machine-objects to update the user interface
            this.updateModuleData(machineObject);
            this.updateModuleEntries();
        }
        else if (changeType == MachineObjectChangedType.Removed)
        {
            this.deleteModuleData(machineObject);
            this.updateModuleEntries();
        }
        else
        {
            // update *all* objects if an unknown change-type is notified
            this.loadModuleData();
        }
    }
    #endregion

    #region update subscriptions
    internal void UpdateSubscriptionValue(Guid objectId, string parameterName, object value, SubscriptionTopics subscriptionTopic)
    {
        // Uses |= so a false result never clears a change that is still waiting for the next tick.
        this.updaterTasks.Enqueue(
            () =>
            this.moduleEntriesDirty |= this.updateSubscriptionValue(objectId, parameterName, value, subscriptionTopic));
    }

    /// <summary>
    /// Returns whether the module entries may have changed; Description, Structure and States
    /// always report true, while Temperatures reports true only when a rounded change reached the
    /// cache.
    /// </summary>
    private bool updateSubscriptionValue(Guid objectId, string parameterName, object value, SubscriptionTopics subscriptionTopic)
    {
        // Looked up by both object id and parameter name; the first event for a pair creates the
        // record with the incoming value.
        SubscriptionData parameter = this.parameterEntries.FirstOrDefault(p => p.MachineObjectId == objectId && p.ParameterName == parameterName);

        if (parameter == null)
        {
            parameter = new SubscriptionData(objectId, parameterName, value);
            this.parameterEntries.Add(parameter);
        }

        if (subscriptionTopic == SubscriptionTopics.Temperatures)
        {
            // For this topic both values must be boxed doubles; any other type throws
            // InvalidCastException, which is not a PalException and so ends the updater thread.
            double newValue = (double)value;
            // Values are compared at one decimal place: old 21.44 and new 21.36 both round to
            // 21.4, so nothing happens; old 21.44 and new 21.57 give 21.4 and 21.6, so the cache
            // is tried; a new record has equal values and returns false.
            double oldValue = (double)parameter.Value;

            if (double.IsInfinity(oldValue) || double.IsNaN(oldValue))
            {
                ModuleUpdater.logger.Info("Bad data provided by subscription to topic 'Temperatures' encountered!");
                // try to recover from this state, provide new value
                parameter.Value = value;
                // Storing the new value means the next event compares against it instead of
                // against NaN or Infinity.
                return false;
            }
            else if (!Math.Round(newValue, 1).Equals(Math.Round(oldValue, 1)))
            {
                // now try to determine the object to notify
                if (this.updateCache(objectId, parameterName, value))
                {
                    // The record is updated only after a cache update succeeded, so when none
                    // does, later events are still compared against the last value that was
                    // applied.
                    parameter.Value = value;
                    this.updateModuleEntries();
                }
                else
                {
                    // event is notified to a thermostat which reference a parameter of a child
                    ModuleData effectedModule = this.moduleEntries.FirstOrDefault(
                        configuredObject => configuredObject.ThisObject.Children.Any(
                            child => child.ObjectId == objectId));
                    // Reached when the object itself is not cached or the parameter is not in its
                    // cached data; the module whose own object has this id as a child is tried
                    // instead, under the module's id.
                    if (effectedModule != null)
                    {
                        // try to update the cache
                        if (this.updateCache(effectedModule.Id, parameterName, value))
                        {
                            parameter.Value = value;
                            this.updateModuleEntries();
                        }
                        else
                        {
                            // event was raised but module's still up to date (details are cached)
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                // no update from  modules necessary
                return false;
            }
        }
        else if (subscriptionTopic == SubscriptionTopics.Description)
        {
            parameter.Value = value;
            // A description change triggers a full reload, which clears and refetches the whole
            // cache.
            this.loadModuleData();
        }
        else if (subscriptionTopic == SubscriptionTopics.Structure)
        {
            parameter.Value = value;
            // Structure and States values are recorded even when no cached object takes them, and
            // the method still reports true.
            if (this.updateCache(objectId, parameterName, value))
            {
                this.updateModuleEntries();
            }
        }
        else if (subscriptionTopic == SubscriptionTopics.States)
        {
            parameter.Value = value;
            if (this.updateCache(objectId, parameterName, value))
            {
                this.updateModuleEntries();
            }
        }

        return true;
    }

    /// <summary>
    /// Returns true only when the object is cached, its cached parameters list this name and
    /// GetParameter finds it; the value is then written and set back on the cached object.
    /// </summary>
    private bool updateCache(Guid objectId, string parameterName, object value)
    {
        if (this.cache.ContainsKey(objectId))
        {
            // Objects that are not cached (not configured modules) return false without any fetch.
            IMachineObjectData objectToUpdate = this.cache[objectId];

            // part of cache?
            if (objectToUpdate.Parameters.All(p => p.Name != parameterName))
            {
                // no update from  module necessary, parameter's not part of cache
                return false;
            }

            // update machine-object description
            IParameter parameter = objectToUpdate.GetParameter(parameterName);
            // A listed parameter that GetParameter cannot find makes updateModuleData refetch the
            // object, yet the method still returns false.
            if (parameter != null)
            {
                parameter.Value = value;
                this.cache[objectId].SetParameter(parameter);

                return true; // module-entries need an update
            }
            else
            {
                // this is a selfinitialized parameter - need to fetch the hole object
                this.updateModuleData(objectToUpdate);
                // let the caller decide what to do
            }
        }

        return false;
    }

    #endregion

    #region update timer
    private void startUpdateTimer()
    {
        this.timer = new Timer();
        // Convert.ToInt32 rounds the milliseconds; the Windows Forms timer rejects an interval
        // below 1, so the setting must be positive.
        this.timer.Interval = Convert.ToInt32(this.updateInterval.TotalMilliseconds);
        this.timer.Tick += this.notifyModuleObserver;
        // Tick is raised on the message loop of the thread that enables the timer, so
        // ModulesChanged observers run on that thread.
        this.timer.Enabled = true;
    }

    private void stopUpdateTimer()
    {
        if (this.timer != null)
        {
            if (this.timer.Enabled)
            {
                this.timer.Enabled = false;
                this.timer.Tick -= this.notifyModuleObserver;
            }

            // Disposed and cleared so the next enable builds a new timer.
            this.timer.Dispose();
            this.timer = null;
        }
    }

    private void notifyModuleObserver(object sender, EventArgs args)
    {
        if (this.moduleEntriesDirty)
        {
            this.fireModulesChanged();
        }
    }

    private void fireModulesChanged()
    {
        if (this.ModulesChanged != null)
        {
            // The flag is cleared before observers are called, so a change the updater thread
            // marks while they run fires on a later tick. Without subscribers it stays set and
            // fires on the first tick after one subscribes.
            this.moduleEntriesDirty = false;
            this.ModulesChanged(this, EventArgs.Empty);
        }
    }
    #endregion

    #region update model data

    /// <summary>
    /// Refreshes the cached copy for an object or for its nearest cached ancestor; an object with
    /// no cached ancestor, not part of any module, changes nothing.
    /// </summary>
    private void updateModuleData(IMachineObjectData machineObject)
    {
        // parent already or new child of a known parent?
        if (this.cache != null && this.TryFindSelfOrParent(machineObject, out machineObject))
        {
            // need to visit this machine-object to instantiate all parameters -- or just update it in the cache
            if (!this.needsHardwareRead(machineObject))
            {
                // Without self-initialized parameters the object as found, or as fetched by
                // TryFindSelfOrParent, goes straight into the cache.
                this.cache.Put(machineObject.GetReference().ObjectId, machineObject);
            }
            else
            {
                // With self-initialized parameters the object is read again with the
                // CachedHardware fragment, recursively.
                List<IMachineObjectData> updateObjects = this.dataService.GetMachineObjects(
                    machineObject.GetReference(), ParameterFragment.CachedHardware, true).ToList();

                // determine object
                if (updateObjects.Count > 1)
                {
                    // An ambiguous result cannot be matched to one cache slot, so everything is
                    // rebuilt instead.
                    ModuleUpdater.logger.Info("More than one object referenced by object-id {0}!", machineObject.GetReference().ObjectId);
                    this.loadModuleData();

                    return;
                }

                // With no result the cached copy is left as it was.
                IMachineObjectData updateObject = updateObjects.FirstOrDefault();
                if (updateObject != null)
                {
                    this.cache.Put(machineObject.GetReference().ObjectId, updateObject);
                }
            }
        }
    }

    /// <summary>
    /// The out value starts as the child itself, so a false result still hands back the child.
    /// </summary>
    private bool TryFindSelfOrParent(IMachineObjectData child, out IMachineObjectData parent)
    {
        parent = child;

        // An object cached under its own id counts as its own parent.
        if (this.cache.ContainsKey(child.GetReference().ObjectId))
        {
            // parent found
            return true;
        }
        else
        {
            IMachineObjectData item = child;
            // Walks up one data-service call per level: sensor, thermostat, module with only the
            // module cached takes two fetches and returns the module.
            while (item.HasParent)
            {
                try
                {
                    // A PalException ends the search with false rather than escaping to the
                    // caller.
                    item = this.dataService.GetMachineObject(item.Parent, ParameterFragment.CachedParameter, true);
                }
                catch (PalException)
                {
                    // using cached parameter-description which didn't work
                    return false;
                }

                if (this.cache.ContainsKey(item.GetReference().ObjectId))
                {
                    // parent found
                    parent = item;
                    return true;
                }
            }
        }

        return false;
    }

    private bool needsHardwareRead(IMachineObjectData machineObject)
    {
        if (machineObject != null)
        {
            IMachineObjectDescriptionData machineObjectDescription = machineObject.MachineObjectDescription;

            // null-checks concerning machine-object-description necessary if data-service is caching
            if (machineObjectDescription != null)
            {
                // Missing description data counts as no hardware read needed.
                IEnumerable<IParameterDescription> parameterDescriptionElementDescriptions = machineObjectDescription.ParameterDescriptions;

                if (parameterDescriptionElementDescriptions != null)
                {
                    // is any child a element description or self-initialized based on structure parameter
                    if (parameterDescriptionElementDescriptions.Any(p => p.IsSelfInitialized))
                    {
                        // at least one child initialized from structure
                        return true;
                    }
                }
            }
        }

        return false;
    }

    private void deleteModuleData(IMachineObjectData machineObject)
    {
        // Only an object cached under its own id is removed; removing a child of a module leaves
        // the module's cached object as it is.
        MachineObjectReference moduleReference = machineObject.GetReference();

        // remove cached machine-object
        if (this.cache != null && this.cache.ContainsKey(moduleReference.ObjectId))
        {
            this.cache.Remove(moduleReference.ObjectId);
        }
    }

    private void loadModuleData()
    {
        try
        {
            // invalidate data in cache
            this.cache.Clear();

            // fetch machine-objects
            this.updateData();

            // update module-entries
            this.updateModuleEntries();
        }
        catch (PalException ex)
        {
            // The cache was cleared first, so after a failure it may hold only part of the objects
            // while moduleEntries keeps the previous list.
            ModuleUpdater.logger.ErrorException("Error while updating modules.", ex);
        }
    }

    private void updateData()
    {
        TerminalSettings settings = TerminalSettings.Instance;

        List<ModuleData> newData = new List<ModuleData>();

        // run through module entries defined in settings
        foreach (TerminalSettings.ModuleEntry moduleEntry in settings.MainScreen.ModuleEntries)
        {
            // Settings entries without a query address are skipped and produce no modules.
            MachineObjectReference queryRootObject = string.IsNullOrEmpty(moduleEntry.QueryAddress) ? null : MachineObjectReference.FromAddress(new Uri(moduleEntry.QueryAddress));

            if (queryRootObject != null)
            {
                bool castIntoElementDescriptions = false;

                // Entries without configured parameters fetch names only.
                IEnumerable<IMachineObjectData> dataObjects = this.dataService.GetMachineObjects(
                    queryRootObject,
                    moduleEntry.Parameters.Any() ? ParameterFragment.CachedParameter : ParameterFragment.NameOnly,
                    moduleEntry.Recursive);

                // cast into element? if so, the structure needs to be fetched -- element-description can only be resolved into element itself when fetching structure
                foreach (IMachineObjectData machinObject in dataObjects)
                {
                    IMachineObjectDescriptionData description = machinObject.MachineObjectDescription;

                    // True as soon as one fetched object has a self-initialized parameter
                    // description; one such object is enough to refetch the whole query.
                    if (description.ParameterDescriptions.Where(p => description.ParameterDescriptions.Any(paramDesc => paramDesc.Name == p.Name)).Any(p => p.IsSelfInitialized))
                    {
                        castIntoElementDescriptions = true;
                        break;
                    }
                }

                // refetch all objects?
                if (castIntoElementDescriptions)
                {
                    // Replaces the first result entirely, because element descriptions resolve
                    // into elements only when the structure is fetched.
                    dataObjects = this.dataService.GetMachineObjects(queryRootObject, ParameterFragment.CachedHardware, moduleEntry.Recursive);
                }

                // issue: element's don't have names assigned but initialized based on their child
                List<IMachineObjectData> sortedDataObjects = dataObjects.ToList();
                // Modules of one settings entry appear by name, ignoring case; the entries
                // themselves keep their settings order.
                sortedDataObjects.Sort((IMachineObjectData a, IMachineObjectData b) => string.Compare(a.Name, b.Name, StringComparison.InvariantCultureIgnoreCase));

                foreach (IMachineObjectData machineObject in sortedDataObjects)
                {
                    Guid objectId = machineObject.ObjectId;
                    // An object already taken by an earlier settings entry is skipped, so the
                    // first entry that returns an object owns its module.
                    if (!newData.Any(entry => entry.ParentObject != null && entry.ParentObject.ObjectId == objectId))
                    {
                        cache.Put(objectId, machineObject);
                        // An existing module with this parent is reused, keeping the icon,
                        // formatters and parameters it was created with; its ParentObject is
                        // replaced later by updateModuleEntries from the cache.
                        ModuleData moduleData = this.moduleEntries.FirstOrDefault(candidate => candidate.ParentObject.ObjectId == objectId);
                        if (moduleData == null)
                        {
                            moduleData = this.CreateModule(moduleEntry, machineObject);
                        }

                        newData.Add(moduleData);
                    }
                }
            }
        }

        // The list is replaced only after every query has succeeded; a PalException before this
        // leaves the old entries in place.
        this.moduleEntries.Clear();
        this.moduleEntries.AddRange(newData);
    }

    private void updateModuleEntries()
    {
        // Drops every module whose parent object is no longer cached.
        this.moduleEntries.RemoveAll(candidate => !this.cache.ContainsKey(candidate.ParentObject.ObjectId));

        foreach (ModuleData moduleData in this.moduleEntries)
        {
            moduleData.ParentObject = this.cache.Get(moduleData.ParentObject.ObjectId) ?? moduleData.ParentObject;

            // Each parameter's object comes from the cache, else from a data-service fetch, else
            // stays as it was; a fetch failure propagates to the caller.
            foreach (ParameterData parameter in moduleData.DisplayedParameters)
            {
                // get machine-object if parameter's value was taken from subscription
                parameter.MachineObject = this.cache.Get(parameter.MachineObject.ObjectId) ?? this.dataService.GetMachineObject(parameter.MachineObject.GetReference()) ?? parameter.MachineObject;

                string parameterName = parameter.ParameterDescription.Name;
                // A value set on the object wins; otherwise the subscription value recorded under
                // the module parent's id, not the parameter object's id, is used, and with neither
                // the old value stays.
                if (parameter.MachineObject.IsSet(parameterName))
                {
                    // get parameter if available
                    parameter.Value = parameter.MachineObject.GetValue(parameterName);
                }
                else
                {
                    // update parameter from subscription if not defined locally
                    SubscriptionData subscription = this.parameterEntries.FirstOrDefault(
                        p => p.MachineObjectId == moduleData.ParentObject.ObjectId && p.ParameterName == parameterName);

                    if (subscription != null)
                    {
                        parameter.Value = subscription.Value;
                    }
                }
            }

            // Reformats the texts and re-parses the wear level before its image is picked.
            moduleData.Update();
            // A module without a parsed wear level gets no wear image.
            moduleData.WearLevelImage = moduleData.WearLevel.HasValue ? this.GetWearLevelImage(moduleData.WearLevel.Value) : null;
        }
    }

    private ModuleData CreateModule(TerminalSettings.ModuleEntry moduleEntry, IMachineObjectData configuredObject)
    {
        ModuleData result = null;
        // Location and wear level are formatted only when both are configured; with either missing
        // both stay null.
        if (moduleEntry.Location != null && moduleEntry.WearLevel != null)
        {
            result = new ModuleData(configuredObject, moduleEntry.Title ?? string.Empty, moduleEntry.Description ?? string.Empty, moduleEntry.Location, moduleEntry.WearLevel);
        }
        else
        {
            result = new ModuleData(configuredObject, moduleEntry.Title ?? string.Empty, moduleEntry.Description ?? string.Empty);
        }

        result.ParentObject = configuredObject;

        foreach (TerminalSettings.ParameterEntry parameterEntry in moduleEntry.Parameters)
        {
            // A name without a period is looked up on the configured object's description; a name
            // it does not have is dropped without error.
            string[] parts = parameterEntry.Name.Split('.');
            ParameterData parameter = new ParameterData();
            if (parts.Count() == 1)
            {
                // try to retrieve parameter from parent
                if (configuredObject.MachineObjectDescription.HasParameter(parameterEntry.Name))
                {
                    parameter.ParameterDescription = configuredObject.MachineObjectDescription.GetParameterDescription(parameterEntry.Name);
                    parameter.MachineObject = configuredObject;
                }
            }
            else if (parts.Count() > 1)
            {
                // This aborts the whole updateData run, not just this module.
                throw new PalOperationFailedException("Referencing parameter(s) of child-module(s) by period isn't supported (yet)!");
            }

            if (result.ParentObject != null && parameter.ParameterDescription != null)
            {
                result.AddParameter(parameter);
            }
        }

        // The icon is resolved once, at creation; reused modules keep it.
        result.Image = this.imageLocator.GetMachineObjectIcon(configuredObject);

        return result;
    }

    private Image GetWearLevelImage(int wearLevel)
    {
        string imageName;

        // Bands: 0–20, 21–40, 41–60, 61–80 and 81–99 map to their images, 100 and above to the
        // beyond image; 20 gives WearLevel20, 99 gives WearLevel100. Parsed values hold only
        // digits, so they are never negative.
        if (wearLevel >= 0 && wearLevel <= 20)
        {
            imageName = "WearLevel20";
        }
        else if (wearLevel <= 40)
        {
            imageName = "WearLevel40";
        }
        else if (wearLevel <= 60)
        {
            imageName = "WearLevel60";
        }
        else if (wearLevel <= 80)
        {
            imageName = "WearLevel80";
        }
        else if (wearLevel < 100)
        {
            imageName = "WearLevel100";
        }
        else
        {
            // amount of wear-level indicators too small and cause flicker 
            imageName = "WearLevelBeyond100";
        }

        return this.imageLocator.GetImageByName(imageName);
    }

    #endregion

    /// <summary>
    /// One main-screen tile: ThisObject is fixed at creation, while ParentObject, parameter values
    /// and the formatted texts are refreshed by the updater thread through Update.
    /// </summary>
    internal class ModuleData
    {
        private readonly IMachineObjectData thisObject;
        private readonly List<ParameterData> parameters = new List<ParameterData>();

        private readonly ParameterFormatter titleFormatter;
        private readonly ParameterFormatter descriptionFormatter;
        private readonly ParameterFormatter locationFormatter;
        private readonly ParameterFormatter wearLevelFormatter;

        internal ModuleData(IMachineObjectData thisObject, string titleFormat, string descriptionFormat)
        {
            this.thisObject = thisObject;
            this.titleFormatter = new ParameterFormatter(titleFormat);
            this.descriptionFormatter = new ParameterFormatter(descriptionFormat);
        }

        internal ModuleData(IMachineObjectData thisObject, string titleFormat, string descriptionFormat, string locationFormat, string wearLevelFormat)
        {
            this.thisObject = thisObject;
            this.titleFormatter = new ParameterFormatter(titleFormat);
            this.descriptionFormatter = new ParameterFormatter(descriptionFormat);
            this.locationFormatter = new ParameterFormatter(locationFormat);
            this.wearLevelFormatter = new ParameterFormatter(wearLevelFormat);
        }

        internal Guid Id
        {
            get
            {
                return this.thisObject.ObjectId;
            }
        }

        internal string Title
        {
            get;
            private set;
        }

        internal string Description
        {
            get;
            private set;
        }        

        internal string Location
        {
            get;
            private set;
        }

        internal int? WearLevel
        {
            get;
            private set;
        }
       
        internal IMachineObjectData ThisObject
        {
            get
            {
                return this.thisObject;
            }
        }

        // the 'actual' parent - i.e. if this object is an element and it's parent an element description, this parameter would reference an element 
        internal IMachineObjectData ParentObject
        {
            // Set to the configured object at creation and replaced with the cached copy on each
            // updateModuleEntries pass.
            get;
            set;
        }

        internal IEnumerable<ParameterData> DisplayedParameters
        {
            get
            {
                return this.parameters;
            }
        }

        // the image related to this object
        internal Image Image
        {
            get;
            set;
        }

        // the image depittction the current wear-level 
        internal Image WearLevelImage
        {
            get;
            set;
        }

        internal ulong UpdateVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Title and description are always reformatted; location and wear level only when their
        /// formatters exist.
        /// </summary>
        internal void Update()
        {
            this.Title = this.titleFormatter.Format(this.ParentObject, this.DisplayedParameters);
            this.Description = this.descriptionFormatter.Format(this.ParentObject, this.DisplayedParameters);
            if (this.locationFormatter != null)
            {
                this.Location = this.locationFormatter.Format(this.ParentObject, this.DisplayedParameters);
            }

            if (this.wearLevelFormatter != null)
            {
                string wearLevelValue = this.wearLevelFormatter.Format(this.ParentObject, this.DisplayedParameters);
                // Without a percent sign the wear level keeps its previous value.
                if (wearLevelValue.Contains('%'))
                {
                    // take over any digit, example '10.00%'
                    string numericWearLevelValue = new string(wearLevelValue.TakeWhile((ch) => char.IsDigit(ch)).ToArray());
                    // Only leading digits count: "10.00%" gives "10" and so 10, while " 10%" or
                    // "abc%" gives nothing and the old value stays.
                    if (!string.IsNullOrEmpty(numericWearLevelValue))
                    {
                        this.WearLevel = Convert.ToInt32(numericWearLevelValue);
                    }
                }
            }
        }

        internal void AddParameter(ParameterData parameter)
        {
            this.parameters.Add(parameter);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[Moduledata: ");
            sb.Append("machineObject=");
            if (this.ParentObject != null)
            {
                sb.Append(this.ParentObject.ToString());
            }

            sb.Append("]");

            return sb.ToString();
        }
    }

    /// <summary>
    /// One displayed value: the object and description it is read from, plus the last value
    /// updateModuleEntries found for it.
    /// </summary>
    internal class ParameterData
    {
        internal IMachineObjectData MachineObject
        {
            get;
            set;
        }

        internal IParameterDescription ParameterDescription
        {
            get;
            set;
        }
        
        internal object Value
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Last value received for one parameter of one object; the updater overwrites Value, and
    /// Temperatures compares against it at one decimal place.
    /// </summary>
    internal class SubscriptionData
    {
        internal SubscriptionData(Guid objectId, string parameterName, object value)
        {
            this.MachineObjectId = objectId;
            this.ParameterName = parameterName;
            this.Value = value;
        }

        internal Guid MachineObjectId
        {
            get;
            set;
        }

        internal string ParameterName
        {
            get;
            set;
        }

        internal object Value
        {
            get;
            set;
        }
    }
  }
}
