/*
 * Backs the status monitor view by owning a RobotViewModel and a control data source and driving
 * their connection lifecycle. Setting DataSource while unconnected stores the source, gets its
 * service factory and initializes the robot view model with that factory. Connect runs on a
 * background task: it connects the data source before the robot module and sets the connected flag
 * only if both succeed, while failures are logged and shown as a status message. Disconnect undoes
 * this in reverse order and only after a successful connect. Dispose releases the robot view model
 * and drops the other references.
 */
#region Using Directives

using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.ServiceModel;
using global::System.Windows;
using global::System.Windows.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Controls;
using Telbezo.Palplus.Integration.Controls.Interaction;
using Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel;
using Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Task;
using NLog;
using System.Windows.Media.Media3D;

#endregion

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.ViewModel
{
    /// <summary>
    /// Defines a view model for the PAL status monitor.
    /// </summary>
    internal class Pal3ViewerModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Logger for this class.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The service factory for remote connection.
        /// </summary>
        private IServiceFactory serviceFactory;

        /// <summary>
        /// The control's data source.
        /// </summary>
        private IControlDataSource dataSource;

        /// <summary>
        /// the 3d robot model
        /// </summary>
        private RobotViewModel robotViewModel;

        /// <summary>
        /// Shows all clients.
        /// </summary>
        private bool showAllClients;

        /// <summary>
        /// tells is we are connected
        /// </summary>
        private bool connected = false;

        /// <summary>
        /// Gets the about command.
        /// </summary>        
        public RelayCommand AboutCommand { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Pal3ViewerModel"/> class.
        /// </summary>
        /// <param name="dispatcher">the dispatcher</param>        
        public Pal3ViewerModel(Dispatcher dispatcher)
        {
            // The robot view model is created once here and lives until Dispose, which nulls it.
            robotViewModel = new RobotViewModel(dispatcher);

            AboutCommand = new RelayCommand(AboutExecute);
        }

        /// <summary>
        /// Gets the owner window.
        /// </summary>
        protected Window Owner
        {
            // Dialogs are owned by the application's main window rather than by a specific view.
            get { return Application.Current.MainWindow; }
        }

        private void AboutExecute(object obj)
        {
            // Shows the robot version held by the robot view model in a modal about box.
            var dialog = new AboutBox(Owner)
            {
                RobotVersion = this.robotViewModel.RobotVersion
            };
            dialog.ShowDialog();
        }

        /// <summary>
        /// Gets the Model Control's datasource.
        /// </summary>
        public IControlDataSource DataSource
        {
            get { return dataSource; }
            set
            {
                // A connected source is never replaced; any assignment is ignored until that
                // source disconnects.
                if (dataSource != null && dataSource.IsConnected)
                    return;

                // Null and the current source are ignored, so the robot view model is initialized
                // only once per distinct source.
                if (dataSource != value && value != null)
                {
                    dataSource = value;
                    this.serviceFactory = dataSource.GetServices();
                    IStatusMonitorModule stModule = robotViewModel;
                    if (stModule != null)
                        stModule.Initilaize(this.serviceFactory);
                    OnPropertyChanged(() => HostTitle);
                }
            }
        }

        /// <summary>
        /// Gets the host title.
        /// </summary>
        public string HostTitle
        {
            get
            {
                var remoteDataSource = dataSource as RemoteConnectionDataSource;

                if (remoteDataSource == null ||
                    remoteDataSource.TransportProtocol == TransportProtocol.Named)
                    return null;

                // A remote source that does not use the Named protocol gives a suffix such as " -
                // host1" for host "host1"; a non-remote source or a Named source gives null.
                return string.Format("{0}{1}", " - ",
                                     remoteDataSource.Host);
            }
        }

        /// <summary>
        /// Connects this instance.
        /// </summary>
        public void Connect()
        {
            // Without a data source there is nothing to connect, so the call returns without
            // starting a task.
            if (dataSource == null)
                return;

            // The connection runs off the calling thread, so Connect returns before it completes
            // and connected is set later.
            PalPlusApi.Task.Task
                .Factory
                .StartNew(() =>
                {
                    Exception exc = null;
                    try
                    {
                        // connect to server
                        dataSource.Connect();

                        //allow module to connect
                        IStatusMonitorModule stModule = robotViewModel;

                        // The robot module connects only after the server connection has
                        // succeeded, and only if the module reports itself available.
                        if (stModule != null && stModule.IsAvailable)
                            stModule.Connect();

                        // Reached only when no exception was thrown, so a failed attempt leaves
                        // connected false and Disconnect does nothing.
                        connected = true;
                    }
                    catch (CommunicationException commException)
                    {
                        exc = commException;
                    }
                    catch (PalException palException)
                    {
                        exc = palException;
                    }
                    catch (Exception genException)
                    {
                        exc = genException;
                    }
                    // Every caught exception type ends here: it is logged and the user sees a
                    // generic status message.
                    if (exc != null)
                    {
                        logger.ErrorException("Internal error while connecting status monitor.", exc);
                        if (robotViewModel != null)
                            robotViewModel.StatusMessage = "Unable to connect to endpoint.";
                    }
                })
                .ContinueWith(task =>
                { var result = task.Result; }
                );
        }

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        public void Disconnect()
        {
            // Without a completed Connect nothing is torn down, and a second call does nothing
            // once connected has been reset.
            if (connected)
            {
                Exception exception = null;
                try
                {
                    IStatusMonitorModule stModule = robotViewModel;

                    // The robot module is disconnected before the data source, in the reverse of
                    // Connect's order.
                    if (stModule != null && stModule.IsAvailable)
                        stModule.Disconnect();

                    // Errors from the data source are caught here so that connected is still reset
                    // and the failure is logged.
                    try
                    {
                        Robot.StatusMessage = "Disconnecting from Robot...";
                        dataSource.Disconnect();
                        Robot.StatusMessage = "Disconnected";
                    }
                    catch (PalException palException)
                    {
                        exception = palException;
                    }
                    catch (CommunicationException commException)
                    {
                        exception = commException;
                    }
                    // If the robot module's Disconnect throws a PAL or communication error, this
                    // line is skipped and connected stays true, so a later call tries again.
                    connected = false;

                    if (exception != null)
                        logger.ErrorException("Internal error while disconnecting status monitor.", exception);
                }
                catch (PalException palException)
                {
                    exception = palException;
                }
                catch (CommunicationException commException)
                {
                    exception = commException;
                }

                if (exception != null)
                    logger.ErrorException("Internal error while disconnecting.", exception);
            }
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        public RobotViewModel Robot
        {
            get { return robotViewModel; }
        }

        public bool ShowAllClients
        {
            get { return showAllClients; }
            set
            {
                // The flag is kept here and also forwarded to the robot view model so the graphics
                // follow it.
                showAllClients = value;
                // also update graphics
                Robot.ShowAllClients = value;
            }
        }

        /// <summary>
        /// Disposes resources associated with the ModelControl.
        /// </summary>
        public void Dispose()
        {
            // The robot view model is disposed and nulled, after which Robot returns null.
            if (robotViewModel != null)
            {
                robotViewModel.Dispose();
                robotViewModel = null;
            }

            // The data source and service factory are only dropped, not disconnected; with
            // dataSource null, a later Connect returns at once.
            if (dataSource != null)
            {
                dataSource = null;
            }

            if (serviceFactory != null)
            {
                this.serviceFactory = null;
            }
        }
    }
}
