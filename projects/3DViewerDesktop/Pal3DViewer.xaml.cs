/*
 * Hosts the 3D viewer window. The constructor reads command-line switches and a connection
 * address, asking for one through a connect dialog when none parses, then builds a remote data
 * source and a Pal3ViewerModel as the DataContext. When the window loads, the data source is
 * handed to the model, camera changes are wired to the trackball viewport and the connection is
 * opened. Closing takes two passes: the first request is cancelled while the model disconnects on
 * a background task, which then closes the window again on the UI thread. OnClosed then disposes
 * the data source and the model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Telbezo.Palplus.Integration.Apps.ConnectControl;
using Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.Source.ViewModel;
using Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel;
using Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel;
using TransportProtocol = Telbezo.Palplus.PalPlusApi.Remote.TransportProtocol;
using Telbezo.Palplus.Resources;
using _3DTools;
using NLog;
using Telbezo.Palplus.Integration.Driver.Controls;
using DispatcherPriority = System.Windows.Threading.DispatcherPriority;
using Binding = System.Windows.Data.Binding;
using System.ComponentModel;
using System.Windows.Input;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using System.Windows.Media.Media3D;
using GridLength = System.Windows.GridLength;
using GridUnitType = System.Windows.GridUnitType;
using System.Windows.Controls;

namespace Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop
{
    /// <summary>
    /// Interaction logic for Pal3Viewer.xaml
    /// </summary>
    public partial class Pal3DViewer : Window
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Stays null when the constructor closes the window early, and is replaced by the
        /// TransportProtocol setter.
        /// </summary>
        private RemoteConnectionDataSource dataSource;
        /// <summary>
        /// Once true, a close request goes straight through without the background disconnect.
        /// </summary>
        private bool isClosing;

        public Pal3DViewer()
        {
            typeof(ControlsResources).ToString();
            InitializeComponent();
            App currentApp = (App) Application.Current;
            // These flags need an argument exactly equal to the switch, because
            // Enumerable.Contains on the array compares whole strings.
            bool showObstacles = currentApp.Arguments != null && currentApp.Arguments.Contains("/ShowObstacles");
            bool hideSamplesLeft = currentApp.Arguments != null && currentApp.Arguments.Contains("/HideSamplesLeft");

            PalRemoteAddress address = null;
            // The first argument that is neither switch is taken as the address, so for the
            // arguments "/ShowObstacles" and "x" the address text is "x".
            string addr = currentApp.Arguments?.FirstOrDefault(x => ! x.Contains("/ShowObstacles") && ! x.Contains("/HideSamplesLeft"));
            // The dialog is shown both when no address argument exists and when TryParse rejects
            // it.
            if (addr == null || ! PalRemoteAddress.TryParse(addr, out address))
            {
                var form = new ConnectForm
                {
                    Title = "Connecting 3DViewer ..."
                };
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    // Set before Close so OnClosing does not start a disconnect, since no view
                    // model exists yet.
                    isClosing = true;
                    Close();
                    return;
                }
                address = form.Address;
            }
            // This catches a dialog that returns OK without an address.
            if (address == null)
            {
                MessageBox.Show("No valid PAL address given!");
                isClosing = true;
                Close();
                return;
            }

            dataSource = new RemoteConnectionDataSource(address);

            Loaded += HandleLoaded;
            Closing += HandleClosed;
            var viewModel = new Pal3ViewerModel(Dispatcher);
            viewModel.Robot.ShowObstacles = showObstacles;
            viewModel.Robot.HideSampleLeft = hideSamplesLeft;
            DataContext = viewModel;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (! isClosing)
            {
                e.Cancel = true;
                isClosing = true;
                Opacity = 0.95;
                IsEnabled = false;
                Cursor = System.Windows.Input.Cursors.Wait;
                // The model is read here on the UI thread, because DataContext must not be read
                // from the background task.
                Pal3ViewerModel model = ViewModel;
                PalPlusApi.Task.Task.Factory.StartNew(()=>
                {
                    try
                    {
                        model.Disconnect();
                    }
                    finally
                    {
                        // The finally block closes the window even if Disconnect throws, and this
                        // second Close passes OnClosing because isClosing is now true.
                        Invoke(Close);
                    }
                });
            }
            base.OnClosing(e);
        }

        internal void Invoke(Action action)
        {
            // From a worker thread, the action is marshalled to the UI thread and the caller
            // blocks until it has run; on the UI thread it runs directly.
            if (Dispatcher != null && ! Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(DispatcherPriority.Normal, action);
                return;
            }
            action();
        }

        private Pal3ViewerModel ViewModel
        {
            get { return DataContext as Pal3ViewerModel; }
        }

        #region IDisposable
            
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            logger.Info("HandleLoaded ", GetType().Assembly);
            // The data source must be assigned before Connect, and the camera handler is attached
            // before Initialize so that no change raised during initialization is missed.
            ViewModel.DataSource = dataSource;
            ViewModel.Robot.CameraPositionChanged += OnCameraPositionChanged;
            ViewModel.Robot.Initialize(trackport.Viewport);
            Connect();
        }

        private void OnCameraPositionChanged(object sender, CameraPositionChangedEventArgs e)
        {
            // Camera events may come from any thread, but the trackball must be updated on the UI
            // thread.
            if (Dispatcher.CheckAccess())
            {
                var angleRotation3D = new AxisAngleRotation3D(e.CameraPosition.AngleRotation, e.CameraPosition.AxisAngle);
                SetCameraTransform(e.CameraPosition.Scale, e.CameraPosition.Translation, angleRotation3D);
                return;
            }
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(()=>
            {
                var angleRotation3D = new AxisAngleRotation3D(e.CameraPosition.AngleRotation, e.CameraPosition.AxisAngle);
                SetCameraTransform(e.CameraPosition.Scale, e.CameraPosition.Translation, angleRotation3D);
            }));
        }

        private void SetCameraTransform(double scale, Vector3D translation, AxisAngleRotation3D angleRotation3D)
        {
            trackport.Trackball.SetCameraTransform(scale, translation, angleRotation3D);
        }

        public void Dispose()
        {
            Loaded -= HandleLoaded;
            Unloaded -= HandleClosed;
            BindingOperations.ClearAllBindings(this);
            // The check is needed because DataContext is never set when the constructor closes the
            // window early.
            if (ViewModel != null)
            {
                ViewModel.Dispose();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            (dataSource as IDisposable)?.Dispose();
            Dispose();
        }

        private void HandleClosed(object sender, EventArgs e)
        {
        }
        #endregion

        #region Interface IRemoteConnection

        public string Host
        {
            get { return dataSource.Host; }
            set
            {
                dataSource.Host = value;
            }
        }

        public int Port
        {
            get { return dataSource.Port; }
            set
            {
                dataSource.Port = value;
            }
        }

        public TransportProtocol TransportProtocol
        {
            get { return dataSource.TransportProtocol; }
            set
            {
                // The protocol changes only while disconnected and only to a different value; a
                // new data source is built for it, keeps the old host and port, and is handed to
                // the view model.
                if(!dataSource.IsConnected && dataSource.TransportProtocol != value)
                {
                    var oldSource = dataSource;
                    dataSource = new RemoteConnectionDataSource(value);
                    dataSource.Host = oldSource.Host;
                    dataSource.Port = oldSource.Port;
                    ViewModel.DataSource = dataSource;
                }
            }
        }

        public bool IsConnected
        {
            // This is false rather than throwing when the constructor ended before a data source
            // was created.
            get { return dataSource != null && dataSource.IsConnected;}
        }

        public void Connect()
        {
            ViewModel.Connect();
        }

        public void Disconnect()
        {
            ViewModel.Disconnect();
        }

        public bool ShowAllClients
        {
            get { return ViewModel.ShowAllClients;}
            set { ViewModel.ShowAllClients = value;}
        }
        #endregion
    }
}
