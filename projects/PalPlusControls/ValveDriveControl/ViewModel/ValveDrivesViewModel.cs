/*
 * Builds the view model for a valve drive diagram from the control configuration: it creates one
 * view model per recognised drive, places each on screen and draws connection lines between their
 * ports. LoadModelFromControlConfiguration parses the stored connection configurations and creates
 * the drive view models. It lays them out from the loaded arrangements or from a generated
 * default, sizes the screen and subscribes to each drive's PortListChanged event.
 * LoadConfiguration takes in a parsed configuration's arrangements and connections and rebuilds
 * the lines. The port-list handler waits until every drive reports ports and geometry, then
 * colours lines, resolves input connections and raises PortListLoaded. Collector packages reach
 * the drives through Update and a processor that holds this instance, and Dispose detaches the
 * port-list handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Helper;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model;
using Telbezo.Palplus.Integration.Controls.ValveDriveControl.XML;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.Collectors;
using Telbezo.Palplus.Integration.Driver.Controls.ValveDriveConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Type = Telbezo.Palplus.Integration.Controls.ValveDriveControl.Model.Type;

namespace Telbezo.Palplus.Integration.Controls.ValveDriveControl.ViewModel
{
	/// <summary>
	/// ControlConfiguration, from the base class, supplies the drives, valve types, valves and
	/// connection configurations read here.
	/// </summary>
	public class ValveDrivesViewModel : ControlViewModelBase<ValveDriveConfiguration>, IDisposable
    {
        #region Constructors

        public ValveDrivesViewModel()
        {      
            // The processor is given this instance, and Update forwards every collector package to
            // it, so it is created before anything else.
            valveDrivesControlCollectorProcessor = new ValveDrivesControlCollectorProcessor(this);
            // These collections are created once and afterwards only cleared and refilled, so
            // anything bound to them keeps the same instances.
            AllLines = new System.Collections.ObjectModel.ObservableCollection<Line>();
            IntersectionLines = new System.Collections.ObjectModel.ObservableCollection<Line>();
            Types = new System.Collections.ObjectModel.ObservableCollection<Type>();
        }

        #endregion Constructors

        #region Protected Methods

        /// <summary>
        /// Clears the drive list first, so every call rebuilds the view models from scratch rather
        /// than adding to earlier ones.
        /// </summary>
        protected internal override void LoadModelFromControlConfiguration()
        {
           valveDriveViewModels.Clear();
           List<IMachineObjectData> valveTypes = ControlConfiguration.GetValveTypes().ToList();
           // Sorting by Name fixes the order of the view models, which sets both the
           // arrangeCounter positions and the index each drive gets in the default arrangement.
           var valveDrives =  ControlConfiguration.GetValveDrives().ToList().OrderBy(x => x.Name);
            

            // Setting Configurations raises ConfigurationsChanged; the string configurations are
            // parsed when present, otherwise the data objects are, and either way
            // ConfigurationDatasChanged follows.
            Configurations = ControlConfiguration.ValveDriveConnectionConfigurations;
            if (Configurations == null)
            {
                ConfigurationDatas = MapToObject( ControlConfiguration.ValveDriveConnectionConfigurationDatas);
            }
            else
            {
                ConfigurationDatas = MapToObject(Configurations);
            }
            
          
            int arrangeCounter = 0;
            foreach ( var valveDrive in valveDrives)
           {

                ValveDriveViewModelBase viewModel = null;
                // A null ValveType reference means the drive has no valve type assigned, which
                // takes the placeholder branch below.
                MachineObjectReference valveTypeObject = (MachineObjectReference) ((IParameterContainer)valveDrive).GetParameter("ValveType").Value;

                if (valveTypeObject == null)
                {
                    // Untyped drives are placed by arrangeCounter, 0 for the first, 1 for the
                    // second and so on. The ScreenWidth set here is replaced by the maximum
                    // computed after the loop.
                    viewModel = new NoneValveDriveViewModel(valveDrive);
                    viewModel.CalculateScreenPosition(arrangeCounter);
                    arrangeCounter++;
                    ScreenWidth = viewModel.EndPoint.X;
                    valveDriveViewModels.Add(viewModel);

                }
                else
                {
                    // The reference is matched to a valve type by ObjectId; a drive whose type is
                    // not found, or whose valve is null, gets no view model at all.
                    var valveType = valveTypes.FirstOrDefault(x => x.ObjectId.Equals(valveTypeObject.ObjectId));

                    if (valveType != null)
                    {
                        var valveTypeName = valveType.DescriptionName;
                        var valve =  ControlConfiguration.GetValve(valveDrive);                       
            
                        if (valve != null)
                        {
                            // The description name picks the view model class. A name that matches
                            // none of the three leaves viewModel null, and the drive is skipped.
                            if (valveTypeName.Equals("SelectorValveTypeDescription"))
                            {
                                viewModel = new SelectorDriveViewModel(valveDrive, valveType, valve);
                            }           

                            if (valveTypeName.Equals("LcInjectorValveTypeDescription"))
                            {
                                viewModel = new InjectorDriveViewModel(valveDrive, valveType, valve);

                            }

                            // The two-position N-port type is shown with the same
                            // InjectorDriveViewModel as the LC injector type.
                            if (valveTypeName.Equals("TwoPositionNPortValveTypeDescription"))
                            {
                                viewModel = new InjectorDriveViewModel(valveDrive, valveType, valve);

                            }

                            if (viewModel != null)
                            {
                                // Arrangements from an earlier LoadConfiguration position the
                                // drive by name; without them, positions come from
                                // InitDefaultArrangement after the loop.
                                if (arrangements != null)
                                {
                                    InitializeValveDriveArrangement(viewModel);
                                }

                                valveDriveViewModels.Add(viewModel);
                            }
                            


                        }
                    }

                }
            }
            
           // The default layout covers every view model in the list, including the untyped ones,
           // so it replaces their counter-based positions.
           if (arrangements == null)
           {
               InitDefaultArrangement();
           }  
          
            // With no view models the screen size is zero. The screen size
            // is the furthest end point on each axis.
            ScreenWidth = valveDriveViewModels.Select(x => x.EndPoint.X).DefaultIfEmpty().Max();
            ScreenHeight = valveDriveViewModels.Select(x => x.EndPoint.Y).DefaultIfEmpty().Max();
            // Subscribing after the list is complete lets the handler check every drive, including
            // those added above.
            SubscribeToPortListChange();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Null input gives null, so ConfigurationDatas becomes null. Entries whose configuration
        /// text parses to null are dropped, and the name comes from the data object, not from the
        /// parsed text.
        /// </summary>
        private List<ConfigurationData> MapToObject(IEnumerable<ConfigurationDataObject> configurationDatas)
        {
	        if (configurationDatas == null)
	        {
		        return null;
	        }

			List<ConfigurationData> _configurationDatas = new List<ConfigurationData>();
	        foreach (var configurationData in configurationDatas)
	        {
		        var parsedConfig = ConfigParser.ParseConfiguration(configurationData.Configuration);
		        if (parsedConfig != null)
		        {
					_configurationDatas.Add(new ConfigurationData(){ConnectionConfigurations = parsedConfig.ConnectionConfigurations,
																	ArrangementConfigurations = parsedConfig.ArrangementConfigurations,
					                                                Name = configurationData.Name});
		        }
	        }

			return _configurationDatas;
        }

		/// <summary>
		/// Same mapping for plain strings, except that the name is taken from the parsed
		/// configuration itself.
		/// </summary>
		private List<ConfigurationData> MapToObject(IEnumerable<string> configurations)
	    {
			if (configurations == null)
			{
				return null;
			}

			List<ConfigurationData> _configurationDatas = new List<ConfigurationData>();
			foreach (var configuration in configurations)
			{
				var parsedConfig = ConfigParser.ParseConfiguration(configuration);
				if (parsedConfig != null)
				{
					_configurationDatas.Add(new ConfigurationData()
					{
						ConnectionConfigurations = parsedConfig.ConnectionConfigurations,
						ArrangementConfigurations = parsedConfig.ArrangementConfigurations,
						Name = parsedConfig.Name
					});
				}
			}

			return _configurationDatas;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the ValveDriveViewModels.
		/// </summary>
		/// <value>
		/// The ValveDriveViewModels.
		/// </value>
		public ObservableCollection<ValveDriveViewModelBase> ValveDriveViewModels
		{
            get { return valveDriveViewModels; }
			set
			{
                // PropertyChanged is raised only when a different collection is assigned; a new
                // collection's drives are not subscribed to PortListChanged here.
                if (valveDriveViewModels != value)
				{
                    valveDriveViewModels = value;
					
					OnPropertyChanged("ValveDriveViewModels");
				}
			}
		}

        public IEnumerable<string> Configurations
        {
            get { return configurations; }
            set
            {
                // Unlike ValveDriveViewModels, this raises its event on every assignment, even
                // when the same value is set again.
                configurations = value;
                OnConfigurationsChanged(new EventArgs());
            }
        }

        public IEnumerable<ConfigurationData> ConfigurationDatas
        {
            get { return configurationDatas; }
            set
            {
                configurationDatas = value;
                OnConfigurationDatasChanged(new EventArgs());
            }
        }

        public double ScreenWidth { get; private set; }

        public double ScreenHeight { get; private set; }

        public ObservableCollection<Line> AllLines { get; set; }

        public ObservableCollection<Line> IntersectionLines { get; set; }

        public ObservableCollection<Type> Types { get; set; }

        /// <summary>
        /// Assigning a new list here does not rebuild the lines; LoadConfiguration replaces the
        /// list and redraws.
        /// </summary>
        public List<Connection> ValveDriveConnections
        {
            get { return valveDriveConnections; }
            set { valveDriveConnections = value; }
        }

        public event EventHandler ConfigurationsChanged;
        public event EventHandler ConfigurationDatasChanged;
        public event EventHandler PortListLoaded;


        protected virtual void OnPortListLoaded(EventArgs e)
        {
            // The port-list handler raises this with null event arguments.
            if (PortListLoaded != null)
                PortListLoaded(this, e);
        }
        protected virtual void OnConfigurationsChanged(EventArgs e)
        {
            if (ConfigurationsChanged != null)
                ConfigurationsChanged(this, e);
        }

        protected virtual void OnConfigurationDatasChanged(EventArgs e)
        {
            if (ConfigurationDatasChanged != null)
                ConfigurationDatasChanged(this, e);
        }


        #endregion

        #region Internal Methods

        /// <summary>
        /// The processor received this instance in the constructor, so it can update these drive
        /// view models in response to the package.
        /// </summary>
        internal void Update(ControlCollectorDataPackage controlCollectorDataPackage)
        {
            valveDrivesControlCollectorProcessor.Process(controlCollectorDataPackage);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The first arrangement whose Name equals the drive's ParentName is applied; a drive with
        /// no matching entry keeps its current position.
        /// </summary>
        private void InitializeValveDriveArrangement(ValveDriveViewModelBase valveDriveViewModel)
        {
            if (arrangements != null)
            {
                var arrangement = arrangements.FirstOrDefault(x => x.Name.Equals(valveDriveViewModel.ParentName));

                if (arrangement == null)
                {
                    return;
                }
                valveDriveViewModel.CalculateScreenPositionArray(arrangement);
            }
        }

        /// <summary>
        /// The default layout is cached and rebuilt whenever the number of view models changes.
        /// Later calls reuse it by index.
        /// </summary>
        private void InitDefaultArrangement()
        {
            // The cache is rebuilt only when the count differs. Example: three view models A, B, C
            // give entries built from (1, 1, A), (1, 2, B) and (1, 3, C), and view model i always
            // takes entry i.
            if (defaultArrangements == null || defaultArrangements.Count != ValveDriveViewModels.Count)
            {
                defaultArrangements = new List<ValveDriveArrangement>();
                for (int i = 0; i < ValveDriveViewModels.Count; i++)
                {
                    defaultArrangements.Add(new ValveDriveArrangement(1,i+1,valveDriveViewModels.ElementAt(i).ParentName));
                }

            }
            for (int i = 0; i < ValveDriveViewModels.Count; i++)
            {
                 valveDriveViewModels.ElementAt(i).CalculateScreenPositionArray(defaultArrangements.ElementAt(i));
            }
        }

        #endregion

        #region Public Methods
		
        /// <summary>
        /// Stays null until InitDefaultArrangement has run, which happens only when no arrangements
        /// are loaded.
        /// </summary>
        public List<ValveDriveArrangement> DefaultArrangements
        {
            get { return defaultArrangements; }
            
        }

        /// <summary>
        /// Each call adds the handler once more to every drive currently in the list.
        /// </summary>
        public void SubscribeToPortListChange()
        {
            foreach (ValveDriveViewModelBase valveDriveViewModel in valveDriveViewModels)
            {
                valveDriveViewModel.PortListChanged += ValveDriveViewModelBasePortListChanged;
            }
        }

        private void UnsubscribeFromPortListChange()
        {
            foreach (ValveDriveViewModelBase valveDriveViewModel in valveDriveViewModels)
            {
                valveDriveViewModel.PortListChanged -= ValveDriveViewModelBasePortListChanged;
            }
        }

        /// <summary>
        /// Any single drive's change triggers this, but the work only goes ahead once all drives
        /// pass every check below. With an empty list, each All check returns true.
        /// </summary>
        private void ValveDriveViewModelBasePortListChanged(object sender, EventArgs e)
        {
            // With double.Epsilon as the tolerance, each check below reduces to "not exactly
            // zero".
            const double TOLERANCE = double.Epsilon;

            if (valveDriveViewModels.All(x => x.PortList != null))
            {

                if (valveDriveViewModels.All(x => x.PortList.Count != 0))
                {
                    // A drive whose origin is zero on either axis, such as one at X = 0, holds
                    // back the whole diagram.
                    if (valveDriveViewModels.All(x => Math.Abs(x.Origin.X) > TOLERANCE && Math.Abs(x.Origin.Y) > TOLERANCE))
                    {

                        if (valveDriveViewModels.All(x => Math.Abs(x.ValveDriveRadius) > TOLERANCE))
                        {

                            if (valveDriveViewModels.All(x => Math.Abs(x.PortRadius) > TOLERANCE))
                            {
                                // Only injector drives also need non-empty active and standby
                                // grooves and a non-null StatusIsActive; selector and untyped
                                // drives face only the shared checks above.
                                if (valveDriveViewModels.Where(x => x is InjectorDriveViewModel).ToArray().All(y => ((InjectorDriveViewModel)y).ActiveGrooves != null && ((InjectorDriveViewModel)y).ActiveGrooves.Count() != 0
                                                    && ((InjectorDriveViewModel)y).StandbyGrooves != null && ((InjectorDriveViewModel)y).StandbyGrooves.Count() != 0))
                                {
                                    if (valveDriveViewModels.Where(x => x is InjectorDriveViewModel).ToArray().All(y => ((InjectorDriveViewModel)y).StatusIsActive != null))
                                    {

                                        // isInit is true until LoadConfiguration runs, so colours
                                        // and input connections are computed only once a
                                        // configuration has been loaded, and again on each later
                                        // qualifying change.
                                        if (isInit == false)
                                        {
                                            lineCalculator.ClearAllLineColors(valveDriveConnections);
                                            lineCalculator.GetInputConnections(valveDriveViewModels, valveDriveConnections);
                                        }
                                        initdone = true;
                                        // A pending load is applied here once the geometry is
                                        // known, and toload is reset so it runs only once.
                                        if (toload == true)
                                        {
                                            LoadConfiguration(selectedConfiguration);
                                            toload = false;
                                        }
                                        OnPortListLoaded(null);
                                       
                                    }
                                }
                            }
                         }
                    }
                    
                }
            }
            
 
        }

        private void SetLines()
        {
            // A new LineCalculator is built from the current drives on each call, and the
            // port-list handler then reuses this instance.
            lineCalculator = new LineCalculator(valveDriveViewModels);

            foreach (Connection connection in valveDriveConnections)
            {
                // Old lines are removed from each connection first, because SetLines adds new ones
                // to them.
                connection.Lines.Clear();
            }
            lineCalculator.RemoveWrongConnections(valveDriveViewModels, valveDriveConnections); //vom wrong aus dem Connectionpool löschen.

            // Duplicate checking runs after RemoveWrongConnections, over whatever the connection
            // list then holds.
            IdentifyMultipleParentAndChildObjectsAndLetItBlink();

            lineCalculator.SetLines(valveDriveViewModels, valveDriveConnections, Types);

            // AllLines only has lines appended here; LoadConfiguration clears it before calling
            // this.
            foreach (var valveDriveConnection in valveDriveConnections)
            {
                foreach (var line in valveDriveConnection.Lines)
                {
                    AllLines.Add(line);
                }
            }
            
        }
        private void SetBlinking(string parentName, int? portNumber)
        {
            // Only the first drive with this parent name and the first port with this number are
            // flagged; unknown names or port numbers are ignored.
            ValveDriveViewModelBase valveDriveViewModelBaseInError = ValveDriveViewModels.FirstOrDefault(x => x.ParentName.Equals(parentName));

            if (valveDriveViewModelBaseInError != null)
            {
                Port portInError = valveDriveViewModelBaseInError.PortList.FirstOrDefault(x => x.PortNumber == portNumber);

                if (portInError != null)
                {
                    portInError.PortFailure = true;
                }
            }

        }
        private void IdentifyMultipleParentAndChildObjectsAndLetItBlink()
        {
            // Resetting every port first means only duplicates found in this pass stay flagged.
            ClearBlinking(); //zu Beginn erstmal das Blinken ausmachen

            List<Connection> connections4Check1 = new List<Connection>();
            List<Connection> blinkConnection = new List<Connection>();

            // Start and target endpoints share one list of seen (parent, port) pairs. Example:
            // connection 1 ends at (A, 3) and connection 2 starts at (A, 3); the second sighting
            // goes into blinkConnection and port 3 of A is flagged.
            foreach (Connection connection in valveDriveConnections)
            {
                if (connection != null)
                {
                    if (connection.StartParentObject != null)
                    {
                        if (!connections4Check1.Any(x => x.StartParentObject.Equals(connection.StartParentObject) && x.StartChildObject.Equals(connection.StartChildObject)))
                        {
                            // These Connection objects only carry the pair in their start fields,
                            // with null, zero and a zero point for the rest; SetBlinking reads
                            // those start fields.
                            connections4Check1.Add(new Connection(connection.StartParentObject, connection.StartChildObject, null, 0, new System.Windows.Point(0, 0)));
                        }
                        else
                        {
                            blinkConnection.Add(new Connection(connection.StartParentObject, connection.StartChildObject, null, 0, new System.Windows.Point(0, 0)));
                        }

                    }

                    if (connection.TargetParentObject != null)
                    {
                        // Target pairs are compared against the stored start fields, since every
                        // pair is stored there regardless of which end it came from.
                        if (!connections4Check1.Any(x => x.StartParentObject.Equals(connection.TargetParentObject) && x.StartChildObject.Equals(connection.TargetChildObject)))
                        {
                            connections4Check1.Add(new Connection(connection.TargetParentObject, connection.TargetChildObject, null, 0, new System.Windows.Point(0, 0)));
                        }
                        else
                        {
                            blinkConnection.Add(new Connection(connection.TargetParentObject, connection.TargetChildObject, null, 0, new System.Windows.Point(0, 0)));
                        }
                    }
                }

            }
            
            foreach (var connectionError in blinkConnection)
            {
                SetBlinking(connectionError.StartParentObject, connectionError.StartChildObject);
            }

        }

        /// <summary>
        /// Assumes every drive's PortList is non-null, since it is enumerated directly.
        /// </summary>
        private void ClearBlinking()
        {
            foreach (ValveDriveViewModelBase valveDriveViewModelBase in ValveDriveViewModels)
            {
                foreach (Port port in valveDriveViewModelBase.PortList)
                {
                    port.PortFailure = false;
                }
            }
        }

		/// <summary>
		/// Port and status are handled on their own, so one call can update both. An unknown Guid
		/// changes nothing, and int.Parse requires the port text to be an integer.
		/// </summary>
		public void UpdateValveDrive(Guid gui, string port, string status)
        {
            if (port != null)
            {
                int portNumber = int.Parse(port);
                SelectorDriveViewModel selectorDrive = (SelectorDriveViewModel) ValveDriveViewModels.FirstOrDefault(x => x.Guid.Equals(gui));
                if (selectorDrive != null)
                {
                    // The parsed number is written to both CurrentPort and SelectedPort.
                    selectorDrive.CurrentPort = portNumber;
                    selectorDrive.SelectedPort = portNumber;
                }
            }

            if (status != null)
            {
                InjectorDriveViewModel injectorDrive = (InjectorDriveViewModel)ValveDriveViewModels.FirstOrDefault(x => x.Guid.Equals(gui));
                if (injectorDrive != null)
                {
                    injectorDrive.Status = status;
                }
            }
        }

        public void UpdateShowLocation(Guid guid, bool showLocation)
        {
           // First, not FirstOrDefault, is used, so the Guid must belong to a drive; otherwise
           // First throws InvalidOperationException.
           ValveDriveViewModelBase valveDrive = ValveDriveViewModels.First(x => x.Guid.Equals(guid));
            valveDrive.ShowLocation = showLocation;
        }

        public void LoadConfiguration(ConfigurationData configuration)
        {
            // Lines and types are cleared even when configuration is null, which leaves the
            // diagram without lines.
            AllLines.Clear();
            Types.Clear();

            if (configuration != null)
            {
                // The loaded arrangements are also used by any later
                // LoadModelFromControlConfiguration, in place of the default layout.
                arrangements = configuration.ArrangementConfigurations;
                valveDriveConnections = configuration.ConnectionConfigurations;

                foreach (ValveDriveViewModelBase valveDriveViewModel in ValveDriveViewModels)
                {
                    InitializeValveDriveArrangement(valveDriveViewModel);
                }

                SetLines();
                // Clearing isInit lets the port-list handler colour lines and resolve input
                // connections on its next qualifying run.
                isInit = false;

                // Recomputed because the arrangements just applied may have moved drives.
                ScreenWidth = valveDriveViewModels.Select(x => x.EndPoint.X).DefaultIfEmpty().Max();
                ScreenHeight = valveDriveViewModels.Select(x => x.EndPoint.Y).DefaultIfEmpty().Max();
            }
        }

		#endregion
		
		#region Fields

        private readonly ValveDrivesControlCollectorProcessor valveDrivesControlCollectorProcessor;
        private LineCalculator lineCalculator;
        /// <summary>
        /// True until a configuration has been loaded; the port-list handler checks it before
        /// touching line colours.
        /// </summary>
        private bool isInit = true;
        /// <summary>
        /// Set once the port-list handler has passed all of its checks.
        /// </summary>
        private bool initdone;
        /// <summary>
        /// Marks a pending load of selectedConfiguration for the port-list handler, which clears it
        /// after loading.
        /// </summary>
        private bool toload;

        private ValveDriveControl.Model.ConfigurationData selectedConfiguration;

        private ObservableCollection<ValveDriveViewModelBase> valveDriveViewModels = new ObservableCollection<ValveDriveViewModelBase>();
        private List<Connection> valveDriveConnections = new List<Connection>();
        /// <summary>
        /// Null until LoadConfiguration assigns a configuration's arrangements; while null, the
        /// default arrangement is used.
        /// </summary>
        private List<ValveDriveArrangement> arrangements;
        private List<ValveDriveArrangement> defaultArrangements;
        private IEnumerable<string> configurations;
        /// <summary>
        /// Starts as an empty list, but can become null when MapToObject receives null.
        /// </summary>
        private IEnumerable<ConfigurationData> configurationDatas = new List<ConfigurationData>();
        #endregion Fields

        #region IDisposable Implementation

        public void Dispose()
        {
            // Only drives currently in the list are detached; any replaced earlier are not
            // reached.
            UnsubscribeFromPortListChange();
        }

        #endregion
    } 
}
