/*
 * Backs an editor that places valve drives on a grid and lists tubing connections between their
 * ports, checking both for conflicts. LoadConfiguration reads drives and valve types from a
 * ValveDriveConfiguration, works out each drive's port count into valveInformations, sums the
 * counts as the connection limit, then builds one default arrangement per drive. The constructors
 * then take arrangements and connections from saved data, from parsed XML or from the defaults,
 * and run the count, duplicate and compatibility checks, which set error flags and raise change
 * notices for the header texts. Arrangement and connection events re-run the checks, and
 * CreateResult writes name, arrangements and connections back to XML.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.ValveDriveConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Controls.Interaction;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.XML;
using System.Windows.Media.Imaging;
using Telbezo.Palplus.Resources;
using static Telbezo.Palplus.Resources.ResourcesWpfMapper;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel
{
    /// <summary>
    /// Integration Studio widget.
    /// </summary>
    /// <remarks>This is the viewmodel that is used to populate the widget with data.</remarks>
    public class ValveDrivesEditorViewModel : ControlViewModelBase<ValveDriveConfiguration>, IDisposable, IDataErrorInfo
    {
        #region Variables

        private Connection selectedConnection;
        private ValveDriveArrangement selectedArrangement;
        /// <summary>
        /// Arrangements in use; after construction it may be the same list object as
        /// defaultArrangements, so additions or removals made by the compatibility check change
        /// both.
        /// </summary>
        private List<ValveDriveArrangement> arrangements;
        /// <summary>
        /// Built once by InitDefaultArrangement, one entry per valve drive; later calls keep the
        /// first list.
        /// </summary>
        private List<ValveDriveArrangement> defaultArrangements;
        private List<IMachineObjectData> valveDrives;
        private List<IMachineObjectData> valveTypes;
        /// <summary>
        /// One entry per valve drive whose type was found, filled by LoadConfiguration; the same
        /// list object is handed to each connection this class creates or loads, so they all see
        /// these entries.
        /// </summary>
        private readonly List<SimpleValveInformation> valveInformations = new List<SimpleValveInformation>();
        private readonly ObservableCollection<Connection> connections = new ObservableCollection<Connection>();
        /// <summary>
        /// Upper limit for the number of connections; LoadConfiguration replaces the starting 5
        /// with the summed port count of all drives.
        /// </summary>
        private int maxAllowedConnections = 5;
        /// <summary>
        /// Set by CheckCompabilityValveDrivesCompability when a saved arrangement set does not
        /// match the drives; read by ArrangementHeader and HasArrangementError.
        /// </summary>
        private bool IsNotCompatible;
        private string configurationName;
        private const string NumberOfPortsParameterName = "NumberOfPorts";
        private const string ActiveLoadPositionParameterName = "ActiveLoadPosition";
        private const string StandbyInjectPositionParameterName = "StandbyInjectPosition";
        /// <summary>
        /// Full turn in degrees, divided by the step between two valve positions to get a port
        /// count.
        /// </summary>
        private const double CircleDegree = 360;

        /// <summary>
        /// Error flags set by the check methods and read by the header and error properties; the
        /// checks raise the change notices themselves.
        /// </summary>
        private bool errorTooManyConnections;
        private bool errorDuplicatedArrangements;
        private bool errorDuplicatedPorts;
        /// <summary>
        /// Only changed through NoErrorInTubing; no check in this class writes it.
        /// </summary>
        private bool noErrorInTubing = true;

        private bool toSave;
        #endregion

        #region ctor

        /// <summary>
        /// Leaves the valve data unloaded; LoadModelFromControlConfiguration fills it from
        /// ControlConfiguration, and until then the drive lists are null.
        /// </summary>
        public ValveDrivesEditorViewModel()
        {
            RemoveCommand = new RelayCommand(RemoveExecute, RemoveCanExecute);
            AddCommand = new RelayCommand(AddExecute);
            IsNew = false;
            IsRemoved = false;
            IsUpdated = false;
        }

        /// <summary>
        /// Loads from a stored data object whose Configuration text ConfigParser turns into
        /// ConfigurationData; with no data object it takes the default arrangements and the given
        /// name and runs none of the checks, so the error flags stay false.
        /// </summary>
        public ValveDrivesEditorViewModel(ValveDriveConfiguration valveDriveConfiguration, ConfigurationDataObject configurationDataObject, string name)
        {
            // Init must come first: InitConfiguration matches saved arrangements against
            // defaultArrangements and hands valveInformations to each connection.
            Init(valveDriveConfiguration);
            if (configurationDataObject == null)
            {
                arrangements = defaultArrangements;
                ConfigurationName = name;
                return;
            }

            var configuration = ConfigParser.ParseConfiguration(configurationDataObject.Configuration);
            InitConfiguration(configuration, name);
        }

        /// <summary>
        /// Same as the data-object constructor but for data already parsed; a null
        /// configurationData is handled inside InitConfiguration.
        /// </summary>
        public ValveDrivesEditorViewModel(ValveDriveConfiguration valveDriveConfiguration, ConfigurationData configurationData, string name)
        {
            Init(valveDriveConfiguration);
            InitConfiguration(configurationData, name);
        }
        
        /// <summary>
        /// Starts a new configuration named after the file, with only the default arrangements and
        /// no connections, then runs every check so the headers reflect that starting state.
        /// </summary>
        public ValveDrivesEditorViewModel(ValveDriveConfiguration valveDriveConfiguration, string fileName)
        {
            IsNew = true;
            Init(valveDriveConfiguration);
            arrangements = defaultArrangements;
            configurationName = fileName;
            CheckNumberOfConnections();
            CheckDuplicatedArrangements();
            CheckDuplicatedPorts();
            // Also completes the arrangements to match the drives; true when it had to add or
            // remove any.
            HasCompabilityError = CheckCompabilityOfConfigAndCurrentValveDrives();
        }
        #endregion

        #region IControlViewModel<ValveDriveConfiguration> Member

        protected internal override void LoadModelFromControlConfiguration()
        {
            LoadConfiguration(ControlConfiguration);
        }

        /// <summary>
        /// Writes the XML only when both a name and a result exist, so an unnamed configuration
        /// leaves the stored selection unchanged; getting the XML marks the view model as updated.
        /// </summary>
        protected internal override void SaveModelIntoControlConfiguration()
        {
            var tubingConfiguration = GetTubingConfiguration();
            if (!string.IsNullOrEmpty(configurationName) && !string.IsNullOrEmpty(tubingConfiguration))
            {
                ControlConfiguration.SelectedValveDriveConnectionConfiguration = tubingConfiguration;
                ControlConfiguration.SelectedValveDriveConnectionFilename = configurationName;
            }
        }

        /// <summary>
        /// For each drive, looks up its valve type by object id, asks the configuration for the
        /// valve and derives a port count from the type: a selector valve reads NumberOfPorts,
        /// while an LC injector or two-position valve divides a full turn by the step between its
        /// load and inject positions. Drives without a matching type or valve are left out of
        /// valveInformations and add nothing to the limit.
        /// </summary>
        protected void LoadConfiguration(ValveDriveConfiguration valveDriveConfiguration)
        {
            valveTypes = valveDriveConfiguration.GetValveTypes().ToList();
            valveDrives = valveDriveConfiguration.GetValveDrives().ToList();

            var numberOfPorts = 0;

            foreach (var valveDrive in valveDrives)
            {
                // The cast expects the ValveType parameter to hold a MachineObjectReference; a
                // null value makes the lookup below find nothing.
                var valveTypeObject = (MachineObjectReference)valveDrive.GetParameter("ValveType").Value;

                var valve = valveTypes.FirstOrDefault(x => valveTypeObject != null && x.ObjectId.Equals(valveTypeObject.ObjectId));
                if (valve != null)
                {
                    var valveTypeName = valve.DescriptionName;
                    var valveType = valveDriveConfiguration.GetValve(valveDrive);
                    if (valveType != null)
                    {
                        var currentPorts = 0;
                        var isSelector = false;
                        // Types not named in this chain keep zero ports but still get an entry
                        // below.
                        if (valveTypeName.Equals("SelectorValveTypeDescription"))
                        {
                            currentPorts = (int)valveType.GetParameter(NumberOfPortsParameterName).Value;
                            isSelector = true;
                        }
                        else if (valveTypeName.Equals("LcInjectorValveTypeDescription"))
                        {
                            var activeLoadPosition = valveType.GetQuantity(ActiveLoadPositionParameterName);

                            // Converting to degrees first makes the result independent of the unit
                            // the positions are stored in.
                            activeLoadPosition = activeLoadPosition.ConvertTo("deg");
                            double activeLoad = activeLoadPosition.ValueUnit;

                            var standByPosition = valveType.GetQuantity(StandbyInjectPositionParameterName);

                            standByPosition = standByPosition.ConvertTo("deg");
                            double standBy = standByPosition.ValueUnit;
                            // Positions are rounded to whole degrees before taking the difference:
                            // load 60.2 and inject 0 give 360 / 60 = 6 ports; a 50 degree step
                            // gives 7.2, rounded up to 8.
                            currentPorts = (int)Math.Ceiling(CircleDegree / Math.Abs(Math.Round(activeLoad, 0) - Math.Round(standBy, 0)));
                        }
                        else if (valveTypeName.Equals("TwoPositionNPortValveTypeDescription"))
                        {
                            var activeLoadPosition = valveType.GetQuantity(ActiveLoadPositionParameterName);

                            activeLoadPosition = activeLoadPosition.ConvertTo("deg");
                            double activeLoad = activeLoadPosition.ValueUnit;

                            var standByPosition = valveType.GetQuantity(StandbyInjectPositionParameterName);

                            standByPosition = standByPosition.ConvertTo("deg");
                            double standBy = standByPosition.ValueUnit;
                            // Same rule as for the injector valve type.
                            currentPorts = (int)Math.Ceiling(CircleDegree / Math.Abs(Math.Round(activeLoad, 0) - Math.Round(standBy, 0)));
                        }
                        
                        numberOfPorts += currentPorts;
                        valveInformations.Add(new SimpleValveInformation(isSelector, valveDrive.Name, valve.Name, currentPorts));
                    }
                }
            }

            // The limit is the sum over all drives: drives with 6 and 10 ports allow 16
            // connections.
            maxAllowedConnections = numberOfPorts;
            // Needs valveInformations complete, since each default arrangement takes its port
            // count from it.
            InitDefaultArrangement();
        }

        /// <summary>
        /// Clears the removed and updated flags, loads the drive data and creates the commands;
        /// IsNew keeps whatever the caller set before.
        /// </summary>
        private void Init(ValveDriveConfiguration valveDriveConfiguration)
        {
            IsRemoved = false;
            IsUpdated = false;
            LoadConfiguration(valveDriveConfiguration);
            RemoveCommand = new RelayCommand(RemoveExecute, RemoveCanExecute);
            AddCommand = new RelayCommand(AddExecute);
        }
        
        /// <summary>
        /// Without saved data it falls back to the default arrangements and the given name and
        /// checks only for duplicate positions. Otherwise saved arrangements that match a drive by
        /// name get valve type and port count refreshed from the defaults and are hooked to the
        /// duplicate check, each saved connection gets the shared valve list and the check
        /// handlers, and all checks run at the end.
        /// </summary>
        private void InitConfiguration(ConfigurationData configurationData, string name)
        {
            if (configurationData == null)
            {
                ConfigurationName = name;
                arrangements = defaultArrangements;
                CheckDuplicatedArrangements();
                return;
            }

            if (configurationData.ConnectionConfigurations == null)
            {
                // An empty list lets the loop below run when the saved data has no connections.
                configurationData.ConnectionConfigurations = new List<Connection>();
            }

            // A saved name wins over the passed name.
            ConfigurationName = configurationData.Name ?? name;

            if (configurationData.ArrangementConfigurations != null)
            {
                // Runs on the saved list before it becomes arrangements, so the compatibility flag
                // reflects the data as stored; its return value is not used here.
                CheckCompabilityValveDrivesCompability(configurationData.ArrangementConfigurations);
                foreach (var arrangementConfiguration in configurationData.ArrangementConfigurations)
                {
                    // Saved arrangements whose name matches no drive stay unhooked and are removed
                    // later by CheckCompabilityOfConfigAndCurrentValveDrives.
                    var valveDrive = defaultArrangements.FirstOrDefault(x => x.Name.Equals(arrangementConfiguration.Name));
                    if (valveDrive != null && arrangementConfiguration != null)
                    {
                        arrangementConfiguration.ArrangementChanged += ArrangementChanged;
                        arrangementConfiguration.ValveType = valveDrive.ValveType;
                        arrangementConfiguration.IsUsedByEditor = true;
                        arrangementConfiguration.NumberOfPorts = valveDrive.NumberOfPorts;
                    }
                }
            }
            arrangements = configurationData.ArrangementConfigurations ?? defaultArrangements;

            foreach (var connection in configurationData.ConnectionConfigurations)
            {
                InitializePortList(connection);
                connection.ErrorsChanged += Connection_ErrorsChanged;
                connection.PortChanged += NewConnection_PortChanged;
                connection.IsUsedByEditor = true;
                connections.Add(connection);
            }
            CheckNumberOfConnections();
            CheckDuplicatedArrangements();
            CheckDuplicatedPorts();
            // Runs after the duplicate check, so arrangements it adds for drives missing from the
            // saved data were not part of that check.
            HasCompabilityError = CheckCompabilityOfConfigAndCurrentValveDrives();
        }

        /// <summary>
        /// Passes a connection's error change on to SaveErrorEventHandler listeners.
        /// </summary>
        private void Connection_ErrorsChanged(object sender, EventArgs e)
        {
            OnSavingEventHandler(e);
        }

        private void InitializePortList(Connection connection)
        {
            // Assigns the shared list, not a copy, so every connection sees the same entries.
            connection.ValveInformations = valveInformations;
        }
       
        private bool RemoveCanExecute(object obj)
        {
            return true;
        }

        /// <summary>
        /// True when any connection reports errors or the name is empty; the tubing and arrangement
        /// flags of this class are not part of it.
        /// </summary>
        public bool HasError
        {
            get
            {
                return Connections.FirstOrDefault(x => x.Errors.Any()) != null || string.IsNullOrEmpty(ConfigurationName);
            }
        }

        /// <summary>
        /// The grid can pass its placeholder row for new items, which is not a Connection; the
        /// string test skips it before the casts.
        /// </summary>
        private void RemoveExecute(object obj)
        {
            if (obj.ToString().Equals("{DataGrid.NewItemPlaceholder}"))
            {
                return;
            }

            ((Connection) obj).ErrorsChanged -= Connection_ErrorsChanged;
            ((Connection) obj).PortChanged -= NewConnection_PortChanged;
            // Handlers are removed first so the dropped connection can no longer start checks.
            connections.Remove((Connection) obj);
            OnPropertyChanged("Connections");

            CheckNumberOfConnections();
            CheckDuplicatedPorts();
            // Listeners receive null event arguments here.
            OnSavingEventHandler(null);
        }

        /// <summary>
        /// Each new connection gets the shared valve list, starts with no type and becomes the
        /// selected one; only the count check runs afterwards.
        /// </summary>
        private void AddExecute(object obj)
        {
            if (valveInformations != null)
            {
                var newConnection = new Connection(valveInformations);

                newConnection.ErrorsChanged += Connection_ErrorsChanged;
                newConnection.PortChanged += NewConnection_PortChanged;
                newConnection.IsUsedByEditor = true;
                newConnection.Type = null;
                connections.Add(newConnection);
                SelectedConnection = newConnection;
                OnPropertyChanged("Connections");
            }

            CheckNumberOfConnections();
        }

        /// <summary>
        /// Any port edit re-runs the duplicate-port check over all connections.
        /// </summary>
        void NewConnection_PortChanged(object sender, EventArgs e)
        {
            CheckDuplicatedPorts();
          
        }
     
        
        /// <summary>
        /// Builds the list only once: each drive is placed at row 1, column 1 with its valve type
        /// name and a port count taken from valveInformations, one less for a selector valve, so a
        /// selector with 8 ports gets 7.
        /// </summary>
        private void InitDefaultArrangement()
        {
            if (defaultArrangements == null)
            {
                defaultArrangements = new List<ValveDriveArrangement>();
                for (var i = 0; i < valveDrives.Count; i++)
                {
                    // A drive that LoadConfiguration gave no valve information (its valve type was
                    // not found) gets no ports.
                    var currentValveInformation = valveInformations.FirstOrDefault(x => x.Name.Equals(valveDrives.ElementAt(i).Name));
                    var numberOfPossiblePorts = currentValveInformation == null ? 0 : currentValveInformation.Ports.Count;
                    var valveTypeObject =
                          (MachineObjectReference)valveDrives.ElementAt(i).GetParameter("ValveType").Value;

                    var valveType =
                        valveTypes.FirstOrDefault(
                            x => valveTypeObject != null && x.ObjectId.Equals(valveTypeObject.ObjectId));

                    var valveTypeName = string.Empty;
                    if (valveType != null)
                    {
                        valveTypeName = valveType.Name;
                    }

                    var newArrangement = new ValveDriveArrangement(1, 1, valveDrives.ElementAt(i).Name, valveTypeName,
                                                                   currentValveInformation != null && currentValveInformation.IsSelectorValve ? numberOfPossiblePorts - 1 : numberOfPossiblePorts);
                    newArrangement.ArrangementChanged += ArrangementChanged;
                    newArrangement.IsUsedByEditor = true;
                    defaultArrangements.Add(newArrangement);
                }
            }
        }

        /// <summary>
        /// Any position change re-checks every arrangement, since one move can create or clear a
        /// clash for others.
        /// </summary>
        private void ArrangementChanged(object sender, EventArgs e)
        {
            CheckDuplicatedArrangements();
        }
        
        /// <summary>
        /// Sets the flag when there are more connections than maxAllowedConnections: with a limit
        /// of 16 the 17th connection sets it, and removing one clears it again.
        /// </summary>
        private bool CheckNumberOfConnections()
        {
            if (connections.Any() && connections.Count() > maxAllowedConnections)
            {
                errorTooManyConnections = true;
            }
            else
            {
                errorTooManyConnections = false;
            }

            OnPropertyChanged("HasTubingError");
            OnPropertyChanged("TubingHeader");
            return errorTooManyConnections;
        }

        /// <summary>
        /// Clears all markers first so a resolved clash loses its mark, then marks each arrangement
        /// that shares row and column with another, so both sides of a clash carry the marker.
        /// </summary>
        private bool CheckDuplicatedArrangements()
        {
            errorDuplicatedArrangements = false;
            foreach (var arrangement in Arrangements)
            {
                arrangement.ErrorMarker = string.Empty;
            }
            foreach (var arrangement in Arrangements)
            {
                var currentRow = arrangement.Row;
                var currentColumn = arrangement.Column;
                if (Arrangements.FirstOrDefault(x => !x.Equals(arrangement) && x.Row == currentRow && x.Column == currentColumn) != null)
                {
                    errorDuplicatedArrangements = true;
                    arrangement.ErrorMarker = "!";
                }
            }
           OnPropertyChanged("HasArrangementError");
           OnPropertyChanged("ArrangementHeader");
    
            return errorDuplicatedArrangements;
        }

        /// <summary>
        /// Treats a port as the pair of parent and child object; a connection is marked when its
        /// start or target port is used as start or target by another connection, or when it starts
        /// and ends at the same port. Markers are cleared first, so only current clashes stay
        /// marked.
        /// </summary>
        private bool CheckDuplicatedPorts()
        {
            errorDuplicatedPorts = false;
            foreach (var connection in connections)
            {
                connection.ErrorMarker = string.Empty; 
            }
       
            foreach (var connection in connections)
            {
                var currentStartParent = connection.StartParentObject;	
                var currentStartChild = connection.StartChildObject;	
                var currentTargetParent = connection.TargetParentObject;	
                var currentTargetChild = connection.TargetChildObject;	
                // Two connections that both start at the same parent and child are each marked, as
                // is a pair where one starts where the other ends.
                if (currentStartParent != null && currentStartChild != null && connections.FirstOrDefault(x => !x.Equals(connection) && ((x.StartParentObject != null && x.StartParentObject.Equals(currentStartParent) && x.StartChildObject.Equals(currentStartChild)) || (x.TargetParentObject !=null && x.TargetParentObject.Equals(currentStartParent) && x.TargetChildObject.Equals(currentStartChild)))) != null)
                { 
                    errorDuplicatedPorts = true;
                    connection.ErrorMarker = "!";
                }
                if (currentTargetParent != null && currentTargetChild != null && connections.FirstOrDefault(x => !x.Equals(connection) && ((x.StartParentObject != null && x.StartParentObject.Equals(currentTargetParent) && x.StartChildObject.Equals(currentTargetChild)) || (x.TargetParentObject != null && x.TargetParentObject.Equals(currentTargetParent) && x.TargetChildObject.Equals(currentTargetChild)))) != null)
                { 
                    errorDuplicatedPorts = true;
                    connection.ErrorMarker = "!";
                }
                // A connection that leads from a port back to itself.
                if (currentTargetParent != null && currentTargetChild != null && currentStartParent != null && currentStartChild != null && currentTargetParent.Equals(currentStartParent) && currentTargetChild.Equals(currentStartChild))	
                { 
                    errorDuplicatedPorts = true;
                    connection.ErrorMarker = "!";
                }
            }
            OnPropertyChanged("TubingHeader");
            OnPropertyChanged("HasTubingError");
            return errorDuplicatedArrangements;
        }

        /// <summary>
        /// Brings arrangements in line with the drives: adds one at row 1, column 1 for each drive
        /// without one, using that drive's port count, and removes those whose drive no longer
        /// exists. Returns true if either happened.
        /// </summary>
        private bool CheckCompabilityOfConfigAndCurrentValveDrives()
        {
            var fillWithEmpty = false;
            foreach (var valveDrive in valveDrives)
            {
                if (arrangements.FirstOrDefault(x => x.Name.Equals(valveDrive.Name)) == null)
                {
                    var currentPortConfiguration = valveInformations.Where(x => x.Name.Equals(valveDrive.Name)).Select(x => x.Ports.Count).FirstOrDefault();

                    var valveTypeObject =
                          (MachineObjectReference)valveDrive.GetParameter("ValveType").Value;
                    var valveType =
                        valveTypes.FirstOrDefault(
                            x => valveTypeObject != null && x.ObjectId.Equals(valveTypeObject.ObjectId));

                    var valveTypeName = string.Empty;
                    if (valveType != null)
                    {
                        valveTypeName = valveType.Name;
                    }
                    arrangements.Add(new ValveDriveArrangement(1, 1, valveDrive.Name, valveTypeName, currentPortConfiguration));
                    fillWithEmpty = true;
                }
            }

            // Iterates over a copy so entries can be removed from arrangements during the loop.
            foreach (var arrangement in arrangements.ToList())
            {
                if (valveDrives.FirstOrDefault(x => x.Name.Equals(arrangement.Name)) == null)
                {
                    arrangements.Remove(arrangement);
                    fillWithEmpty = true;
                }
            }

            OnPropertyChanged("Arrangements");
            return fillWithEmpty;
        }

        /// <summary>
        /// Compares names only: more saved entries than drives, a drive missing from the saved
        /// names, or a saved name with no drive each makes the set incompatible. Drives A and B
        /// with saved A and C fail at the second test because B is missing. The parameter hides the
        /// field of the same name.
        /// </summary>
        private bool CheckCompabilityValveDrivesCompability(List<ValveDriveArrangement> arrangements)
        {
            IsNotCompatible = false;
            var valveDevices = valveDrives;
            // Deferred LINQ query, evaluated again on each Count and Contains call.
            var currentValveDevices = arrangements.Select(x => x.Name);
       
            if (currentValveDevices.Count() > valveDevices.Count)
            {
                IsNotCompatible = true;
                OnPropertyChanged("ArrangementHeader");
                return IsNotCompatible;
            }

            foreach (var valveDevice in valveDevices)
            {
                if (!currentValveDevices.Contains(valveDevice.Name))
                {
                    IsNotCompatible = true;
                    break;
                }
            }

            if (IsNotCompatible)
            {
                OnPropertyChanged("ArrangementHeader");
                return IsNotCompatible;
            }
            
            foreach (var currentValveDrive in currentValveDevices)
            {
                if (valveDevices.FirstOrDefault(x => x.Name.Equals(currentValveDrive)) == null)
                {
                    IsNotCompatible = true;
                    break;
                }
            }

            OnPropertyChanged("ArrangementHeader");
            return IsNotCompatible;
        }
        #endregion

        #region public members, properties

        public Connection SelectedConnection
        {
            get { return selectedConnection; }
            // Flags the connections equal to the new value as selected and clears the flag on all
            // others, so the list shows a single highlight.
            set
            {
                foreach (var connection in connections)
                {
                    if (!connection.Equals(value))
                    {
                        connection.IsSelectedConnection = false;
                    }
                    else
                    {
                        connection.IsSelectedConnection = true;
                    }
                }
                selectedConnection = value;
                OnPropertyChanged("SelectedConnection");
            }
        }
        
        public ValveDriveArrangement SelectedArrangement
        {
            get { return selectedArrangement; }
            // Same pattern as SelectedConnection, applied to the arrangements.
            set
            {
                foreach (var arrangement in arrangements)
                {
                    if (!arrangement.Equals(value))
                    {
                        arrangement.IsSelectedArrangement = false;
                    }
                    else
                    {
                        arrangement.IsSelectedArrangement = true;
                    }
                }
                selectedArrangement = value;
                OnPropertyChanged("SelectedArrangement");
            }
        }

        /// <summary>
        /// Builds the warning in parts: an opening text, one part per active error and a closing
        /// text, all from resources; with no error it is empty.
        /// </summary>
        public string TubingHeader
        {
            get
            {
                var header = string.Empty;
                if (ErrorTooManyConnections || errorDuplicatedPorts)
                {
                    header = ControlsResources.ValveDriveTubingEditor_Tubing_Warning;
                }
                if (ErrorTooManyConnections)
                {
                    header += ControlsResources.ValveDriveTubingEditor_Tubing_Warning_TooManyConnections;
                }
                if (errorDuplicatedPorts)
                {
                    header += ControlsResources.ValveDriveTubingEditor_Tubing_Warning_DuplicatedPorts;
                }
                if (ErrorTooManyConnections || errorDuplicatedPorts)
                {
                    header += ControlsResources.ValveDriveTubingEditor_Tubing_Warning_End;
                }
                return header;
            }
        }

        /// <summary>
        /// Same pattern as TubingHeader, for incompatible and duplicated arrangements.
        /// </summary>
        public string ArrangementHeader
        {
            get
            {
                var header = string.Empty;
                if (IsNotCompatible || errorDuplicatedArrangements)
                {
                    header = ControlsResources.ValveDriveTubingEditor_Arrangement_Warning;
                }
                if (IsNotCompatible)
                {
                    header += ControlsResources.ValveDriveTubingEditor_Arrangement_Warning_IsNotCompatible;
                }
                if (errorDuplicatedArrangements)
                {
                    header += ControlsResources.ValveDriveTubingEditor_Arrangement_Warning_Duplicated;
                }
                if (IsNotCompatible || errorDuplicatedArrangements)
                {
                    header += ControlsResources.ValveDriveTubingEditor_Arrangement_Warning_End;
                }
                return header;
            }
        }

        public string ErrorMessageCompability
        {
            get{return "Configuration is not compatible with the valves on the pal!";}
        }

        public RelayCommand RemoveCommand { get; private set; }

        public RelayCommand AddCommand { get; private set; }

        public bool IsUpdated { get; set; }

        public bool IsRemoved { get; set; }

        public bool IsNew { get; set; }

        public string Error { get; set; }

        /// <summary>
        /// Calling it marks the view model as updated, since CreateResult sets IsUpdated.
        /// </summary>
        public string GetTubingConfiguration()
        {
            return CreateResult();
        }

        public bool ErrorTooManyConnections
        {
            get { return errorTooManyConnections; }
            set
            {
                errorTooManyConnections = value;
                OnPropertyChanged("ErrorTooManyConnections");
            }
        }

        /// <summary>
        /// Computed from the flags; CheckNumberOfConnections and CheckDuplicatedPorts raise its
        /// change notice.
        /// </summary>
        public bool HasTubingError
        {
            get
            {
                return errorTooManyConnections || errorDuplicatedPorts;
            }
        }

        public bool HasArrangementError
        {
            get
            {
                return IsNotCompatible || errorDuplicatedArrangements;
            }
        }

        public bool ErrorDuplicatedArrangements
        {
            get { return errorDuplicatedArrangements; }
            set
            {
                errorDuplicatedArrangements = value;
                OnPropertyChanged("ErrorDuplicatedArrangements");
            }
        }

        /// <summary>
        /// Set at construction from CheckCompabilityOfConfigAndCurrentValveDrives: true when
        /// arrangements had to be added or removed to match the drives.
        /// </summary>
        public bool HasCompabilityError { get; set; }

        public bool NoErrorInTubing
        {
            get { return noErrorInTubing; }
            set
            {
                noErrorInTubing = value;
                OnPropertyChanged("NoErrorInTubing");
            }
        }

        /// <summary>
        /// Serializes the current name, arrangements and connections through ConfigParser.
        /// </summary>
        private string CreateResult()
        {
            IsUpdated = true;
            return ConfigParser.ToXML(configurationName, arrangements, connections.ToList());
        }


        /// <summary>
        /// Sorted by name and built anew on each read.
        /// </summary>
        public List<string> StartValveDrives
        {
            get
            {
                return valveDrives.OrderBy(x => x.Name).Select(x => x.Name).ToList();
            }
        }

        public List<string> TargetValveDrives
        {
            get
            {
                return valveDrives.OrderBy(x => x.Name).Select(x => x.Name).ToList();
            }
        }

        public List<SimpleValveInformation> ValveInformations { get; set; }

        public bool IsReadOnlyStartParentObject
        {
            get { return true; }
        }

        public bool IsReadOnlyTargetParentObject
        {
            get { return true; }
        }

        public bool IsReadOnlyStartChildObject
        {
            get { return true; }
        }

        public bool IsReadOnlyTargetChildObject
        {
            get { return true; }
        }

        /// <summary>
        /// The connection type choices, sorted alphabetically on each read.
        /// </summary>
        public List<string> Types
        {
            get
            {
                return new List<string>
                {
                    "Sampler", "Pump", "Detector", "Column+Detector", "Waste", "Loop", "Trap", "Column", "Capillary"
                }.OrderBy(
                    x => x).ToList();
            }
        }

        /// <summary>
        /// Row choices for an arrangement; with Columns this gives a 3 by 5 grid.
        /// </summary>
        public List<int> Rows
        {
            get { return new List<int>() { 1, 2, 3 }; }
        }
        
        public List<int> Columns
        {
            get { return new List<int>() { 1, 2, 3, 4, 5 }; }
        }

        public string ConfigurationName
        {
            get { return configurationName; }
            set
            {
                configurationName = value;
                OnPropertyChanged("ConfigurationName");
            }
        }
        
        /// <summary>
        /// Falls back to, and stores, the default arrangements when none are set.
        /// </summary>
        public List<ValveDriveArrangement> Arrangements
        {
            get
            {
                if (arrangements == null)
                {
                    arrangements = defaultArrangements;
                    return arrangements;
                }
                return arrangements;
            }
        }

        public List<ValveDriveArrangement> DefaultArrangements
        {
            get { return defaultArrangements; }
        }

        public ValveDriveViewModelBase SelectedValveDrive { get; set; }

        public ObservableCollection<Connection> Connections
        {
            get { return connections; }
        }

        /// <summary>
        /// Detaches this view model from every connection and arrangement it subscribed to, so
        /// their events stop calling the checks.
        /// </summary>
        public void Dispose()
        {
            foreach (var connection in connections)
            {
                connection.ErrorsChanged -= Connection_ErrorsChanged;
                connection.PortChanged -= NewConnection_PortChanged;
            }

            foreach (var arrangement in arrangements)
            {
                arrangement.ArrangementChanged -= ArrangementChanged;
            }
        }

        /// <summary>
        /// IDataErrorInfo check: only ConfigurationName is validated, failing when empty; null
        /// means no error for the column.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "ConfigurationName" && string.IsNullOrEmpty(ConfigurationName))
                {
                    return "Configuration needs a name.";
                }
                return null;
            }
        }

        public bool ToSave
        {
            get { return toSave; }
            set
            {
                toSave = value;
                OnPropertyChanged("ToSave");
            }
        }

        /// <summary>
        /// Loaded by image key each time it is read.
        /// </summary>
        public static BitmapSource ToolTipIconArrangement
        {
            get { return ControlImages.GetBitmapSource("ValveDrive_Arrangement"); }
        }
        #region SaveEventhandling

        public event EventHandler SaveErrorEventHandler;

        /// <summary>
        /// Copies the delegate first so a listener removed between the null test and the call
        /// cannot cause a null invocation.
        /// </summary>
        protected virtual void OnSavingEventHandler(EventArgs e)
        {
            EventHandler handler = SaveErrorEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #endregion
    }
}
