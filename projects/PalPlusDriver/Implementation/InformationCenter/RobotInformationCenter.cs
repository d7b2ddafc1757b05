using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Waf.Applications;
using System.Windows.Forms;

using Telbezo.Palplus.Integration.Driver.Apps;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter.Forms;
using Telbezo.Palplus.Integration.Driver.Implementation.Apps;
using Telbezo.Palplus.Integration.Driver.Settings;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Threading;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter {

  /// <summary>
  /// Model that represents one category of information (ie Desktop Applications)
  /// </summary>
  internal abstract class ActionCenterPanelModel : ViewModelBase, IDisposable {

    readonly ObservableCollection<IValidationMessage> _messages;
    internal readonly RobotInformationCenter Center;

    /// <summary>
    /// Override to set the <see cref="IValidationMessage"/> in your panel
    /// </summary>
    /// <param name="result">Validation result received</param>
    protected abstract void SetValidationMessages(IEnumerable<IValidationMessage> result);

    /// <summary>
    /// Override to validate your settings
    /// </summary>
    /// <param name="quickValidate">True for a quick validation without a full rescan</param>
    public abstract void Validate(bool quickValidate);

    /// <summary>
    /// Invoked when the Validate button of the panel is pressed
    /// </summary>
    public DelegateCommand ValidateCommand { get; private set; }

    /// <summary>
    /// Creates the panel model and its Validate command.
    /// </summary>
    /// <param name="center">The Robot Information Center that will display this model</param>
    internal ActionCenterPanelModel(RobotInformationCenter center) {
      Center = center;
      // The Validate command's can-execute reads the base _showInstallButton field, so
      // ShowValidateButton = false disables Validate while an install runs.
      ValidateCommand = new DelegateCommand(() => Validate(false), () => _showInstallButton);
      // Set after the command is built; the lambda reads the field only when can-execute is
      // queried, so it sees true from the start.
      _showInstallButton = true;
      _isVisible = true;
      _panelVisibility = InformationCenterPanelVisibility.Default;
      _messages = new ObservableCollection<IValidationMessage>();
    }

    /// <summary>
    /// Proxy to the driver instance. If you need to extend the panel functionality, use this to have access to all driver instance features.
    /// </summary>
    internal PalPlusDriver Driver { get { return Center.Driver; } }

    /// <summary>
    /// Setting that determines if the panel will show as a popup as soon as it has issues
    /// </summary>    
    internal bool ShowPopUp {
      get {
        // Default always pops up, OnlyWhenThereAreErrors pops up only if an Error-severity message
        // exists, and Hide or any other value never does.
        if (_panelVisibility == InformationCenterPanelVisibility.Default)
          return true;

        if (_panelVisibility == InformationCenterPanelVisibility.OnlyWhenThereAreErrors) {
          return ValidationMessages.Any(x => x.Severity == MessageSeverity.Error);
        }

        return false;
      }
    }

    private bool _isVisible;
    /// <summary>
    /// If true, this panel will display info in the Robot Information Center GUI
    /// </summary>
    public bool IsVisible { 
      get {
        return _isVisible;
      }
      private set {
        if (value == _isVisible)
          return;

        _isVisible = value;

        OnPropertyChanged(() => IsVisible);
      }
    }

    private InformationCenterPanelVisibility _panelVisibility;
    /// <summary>
    /// Can set this panel to be shown always or only when there are errors
    /// </summary>
    public InformationCenterPanelVisibility PanelVisibility {
      get {
        return _panelVisibility;
      }
      set {
        if (value == _panelVisibility)
          return;

        _panelVisibility = value;

        // A visibility change that now allows a popup resets the shown flag, so the current issues
        // are announced once more under the new setting.
        if (ShowPopUp) {
          _desktopAlertShown = false;

          ShowDesktopAlert();
        }

        // Only Hide makes the panel invisible; OnlyWhenThereAreErrors still shows it in the center
        // and gates only the balloon.
        IsVisible = _panelVisibility != InformationCenterPanelVisibility.Hide;

        OnPropertyChanged(() => PanelVisibility);
      }
    }

    private bool _showInstallButton;
    /// <summary>
    /// If true, enables the Validate button in the Robot Information Center GUI that is linked to this model 
    /// </summary>
    public bool ShowValidateButton {
      get {
        return _showInstallButton;
      }
      set {
        _showInstallButton = value;
        OnPropertyChanged(() => ShowValidateButton);

        // RaiseCanExecuteChanged runs synchronously on the UI thread, because this setter is also
        // called from the install worker task.
        Center.Invoke(() => ValidateCommand.RaiseCanExecuteChanged());
      }
    }

    private string _title;
    /// <summary>
    /// The title header that will be displayed to the right of the panel status icon
    /// </summary>
    public string Title {
      get {
        return _title;
      }
      set {
        _title = value;
        OnPropertyChanged(() => Title);
      }
    }

    private string _message;
    /// <summary>
    /// If panel has issues, this is the message that will be displayed in the Robot Information Center
    /// </summary>
    public string Message {
      get {
        // With no issues the stored _message is hidden and the fixed "no issues" text is shown
        // instead, so a stale message never appears.
        if (!HasIssues)
          return ControlsResources.RobotInformationCenter_No_current_issues_reported;
        
        return _message;
      }
      set {
        _message = value;
        OnPropertyChanged(() => Message);
      }
    }

    private string _alertMessage;
    /// <summary>
    /// If panel has issues, this is the message that will be displayed in the Robot Information Center if <see cref="ShowPopUp"/> is set. If not specified <see cref="Message" /> will be used instead
    /// </summary>
    public string AlertMessage {
      get {
        // An empty or null alert falls back to _message, which may also be null;
        // ShowDesktopNotification then skips the balloon.
        if (string.IsNullOrEmpty(_alertMessage))
          return _message;
        
        return _alertMessage;
      }
      set {
        _alertMessage = value;
        OnPropertyChanged(() => AlertMessage);
      }
    }


    private string _errorMessage;
    /// <summary>
    /// Set this to post an Error to the Robot Information Center
    /// </summary>
    public string ErrorMessage {
      get {
        return _errorMessage;
      }
      set {
        _errorMessage = value;
        OnPropertyChanged(() => ErrorMessage);
        // A real error replaces any pending status, while clearing the error leaves the status
        // untouched.
        if (!string.IsNullOrEmpty(value))
          StatusMessage = null;
        // The center has one status line shared by both properties, so whichever of ErrorMessage
        // or StatusMessage is set last wins, null included.
        Center.CenterStatus = value;
      }
    }

    private string _statusMessage;
    /// <summary>
    /// Set this to post a Status message to the Robot Information Center
    /// </summary>
    public string StatusMessage {
      get {
        return _statusMessage;
      }
      set {
        _statusMessage = value;
        OnPropertyChanged(() => StatusMessage);
        Center.CenterStatus = value;
      }
    }

    /// <summary>
    /// When working with validation, call to set the results of your validation. This will be displayed in the panel associated to this panel model.
    /// </summary>
    /// <param name="result">Valid or invalid results to display</param>
    public void SetValidationResult(IEnumerable<IValidationMessage> result) {

      // BeginValidate runs at once on the caller's thread and clears the error before the queued
      // UI update.
      BeginValidate();
      Center.BeginInvoke(() => { //Not Invoke - because it might Dispose this Form if we press Validate to frequently (Updating of UI while disposing does not work well)!
        // The collection is refilled on the dispatcher thread because bound WPF views may not see
        // ObservableCollection changes from another thread.
        _messages.Clear();
        foreach (var m in result) {
          _messages.Add(m);
        }
        // HasIssues is true for any message, warnings included, not only errors.
        HasIssues = _messages.Any();

        // The raw result is passed on, so result is enumerated again here; a one-shot enumerable
        // would already be used up by the copy above.
        SetValidationMessages(result);

        EndValidate();
      });
    }

    /// <summary>
    /// If panel, returns a sorted enumeration of the issues currently
    /// </summary>
    public IEnumerable<IValidationMessage> ValidationMessages {
      get {
        // Sorted on every read: first by severity in enum order, then by message text.
        return _messages.OrderBy(a=>a.Severity).ThenBy(a=>a.Message);
      }
    }

    private bool _hasIssues;
    public bool HasIssues {
      get {
        return _hasIssues;
      }
      internal set {
        _hasIssues = value;
        // Message, StatusIcon and ValidationMessages depend on HasIssues, so they are all
        // re-announced whenever it changes.
        OnPropertyChanged(() => HasIssues);
        OnPropertyChanged(() => Message);
        OnPropertyChanged(() => ErrorMessage);
        OnPropertyChanged(() => StatusMessage);
        OnPropertyChanged(() => StatusIcon);
        OnPropertyChanged(() => ValidationMessages);
      }
    }

    /// <summary>
    /// Returns an error icon if there are any issues in this panel, otherwise a green status icon
    /// </summary>
    public BitmapSource StatusIcon {
      get {
        if (HasIssues) {
          return ResourcesWpfMapper.TerminalImages.GetBitmapSource("ErrorSmall");
        }
        return ResourcesWpfMapper.TerminalImages.GetBitmapSource("StatusIconGreen");
      }
    }
    /// <summary>
    /// Clears the Status of this panel model.
    /// </summary>
    public void Clear() {
      _desktopAlertShown = false;
      HasIssues = false;
      Message = null;
      AlertMessage = null;
      StatusMessage = null;
      ErrorMessage = null;
    }

    /// <summary>
    /// Call this at the beginning of your validation cycle
    /// </summary>
    public virtual void BeginValidate() {
      ErrorMessage = null;
    }

    /// <summary>
    /// Call this at the end of your validation cycle
    /// </summary>
    public void EndValidate() {
      Center.ValidateDone();
      // An alert is shown at most once while issues persist; the flag resets only when a
      // validation finds no issues, or on Clear or a visibility change.
      if (HasIssues) {
        ShowDesktopAlert();
      }
      if (!HasIssues)
        _desktopAlertShown = false;
    }

    bool _desktopAlertShown;
    internal void ShowDesktopAlert() {
      if (_desktopAlertShown) {
        return;
      }
      // The flag is set before the queued notification runs; if that notification throws and is
      // logged, no balloon appears until the flag is reset.
      Center.ShowDesktopNotification(this);
      _desktopAlertShown = true;
    }

    public virtual void Dispose() {
      if(ValidateCommand!=null){
        (ValidateCommand as IDisposable).Dispose();
        ValidateCommand = null;
      }
    }
    
  }

  /// <summary>
  /// Special Panel Model used for the Desktop Apps components
  /// </summary>
  internal class DesktopAppsActionCenterPanelModel : ActionCenterPanelModel, IDisposable {
    public PalVersion RequiredVersion;
    public DelegateCommand InstallCommand { get; private set; }

    internal DesktopAppsActionCenterPanelModel(RobotInformationCenter center)
      : base(center) {
      Title = ControlsResources.PalPlusAppsService_CheckCompatibility_Title;
      // This private _showInstallButton hides the base field of the same name, so Install and
      // Validate each read their own flag.
      InstallCommand = new DelegateCommand(StartInstall, () => _showInstallButton);
    }

    private bool _showInstallButton;
    /// <summary>
    /// Set to false to hide the Install button (if apps are already installed).  Otherwise, set to true to show the installation button
    /// </summary>
    public bool ShowInstallButton {
      get {
        return _showInstallButton;
      }
      set {
        _showInstallButton = value;
        OnPropertyChanged(() => ShowInstallButton);

        // BeginInvoke rather than Invoke; InstallCommand can already be null if Dispose ran before
        // the queued call.
        Center.BeginInvoke(() => {
          if (InstallCommand != null)
            InstallCommand.RaiseCanExecuteChanged();
        });
      }
    }
    
    /// <summary>
    /// Starts downloading and installing the desktop apps
    /// </summary>
    public void StartInstall(){
      if(!Driver.IsConnected){
        ErrorMessage = "Not connected!";
        return;
      }
      // Both buttons stay disabled until the background install ends, whether it succeeds or
      // throws.
      ShowInstallButton = false;
      ShowValidateButton = false;
      var apps = (PalPlusAppsService)Driver.Services.GetService<IPalPlusAppsLauncherService>();
      ErrorMessage = null;
      Task.Factory.StartNew(() => {
        try {
          // Runs on a pool thread; any exception is shown as the panel error rather than escaping
          // the task.
          apps.StartDownloadAndInstallPALDesktopApps();
        }
        catch (Exception ex) {
          ErrorMessage = ex.Message;
        }
        finally {
          // Validate is re-enabled before Install, and both are re-enabled in every case, even
          // after a failure.
          ShowValidateButton = true;
          ShowInstallButton = true;
        }
      });
    }

    /// <summary>
    /// SetValidationResult
    /// </summary>
    /// <param name="result"></param>
    protected override void SetValidationMessages(IEnumerable<IValidationMessage> result) {
    }

    /// <summary>
    /// Called when clicking the Validate button
    /// </summary>
    /// <param name="quickValidate"></param>
    public override void Validate(bool quickValidate) {
      if (!Driver.IsConnected) {
        this.ErrorMessage = ControlsResources.RobotInformationCenter_NotConnected;
        return;
      }
      var apps = (PalPlusAppsService)Driver.Services.GetService<IPalPlusAppsLauncherService>();
      if (apps == null) {
        this.ErrorMessage = "No IPalPlusAppsLauncherService";
        return;
      }
      this.StatusMessage = ControlsResources.RobotInformationCenter_ValidateApps;
      ErrorMessage = null;
      Task.Factory.StartNew(() => {
        try {
          this.StatusMessage = ControlsResources.RobotInformationCenter_ValidateApps;
          // Quick validation skips the installation rescan and only rechecks compatibility against
          // what is already known.
          if (!quickValidate) apps.ScanInstallations(false);
          System.Threading.Thread.Sleep(500);
          string Error;
          // The Error out value is not shown here; results are expected to come back through
          // SetValidationResult.
          apps.CheckCompatibility(out Error);

          Center.BeginInvoke(() => {
            if (InstallCommand != null)
              InstallCommand.RaiseCanExecuteChanged();
          });

          StatusMessage = null;
          ErrorMessage = null;
        }
        catch (Exception ex) {
          ErrorMessage = ex.Message;
        }
      });
    }

    /// <summary>
    /// Disposes this panel model with Install, Validate
    /// </summary>
    public override void Dispose() {
      if (InstallCommand != null) {
        (InstallCommand as IDisposable).Dispose();
        InstallCommand = null;
      }
      base.Dispose();
    }
  }

  /// <summary>
  /// A Panel for displaying Validation results for the Desktop Client Configuration
  /// </summary>
  internal class PendingMessagesCenterPanelModel : ActionCenterPanelModel {

    /// <summary>
    /// Creates new Configuration model for displaying the Config results in the Robot Information Center
    /// </summary>
    /// <param name="driver">the Robot Information Center that this belongs to</param>
    internal PendingMessagesCenterPanelModel(RobotInformationCenter driver)
      : base(driver) {

      Title = ControlsResources.RobotInformationCenter_ConfigurationValidation_Title;
    }

    /// <summary>
    /// Called when clicking the Validate button
    /// </summary>
    /// <param name="quickValidate"></param>
    public override void Validate(bool quickValidate) {
      if (!Driver.IsConnected) {
        this.ErrorMessage = ControlsResources.RobotInformationCenter_NotConnected;
        return;
      }
      ErrorMessage = null;
      this.StatusMessage = ControlsResources.RobotInformationCenter_ValidateConfiguration;
      Task.Factory.StartNew(() => {
        try {
          // The argument is inverted: a non-quick validation asks the configuration service for
          // the full check.
          Driver.Services.GetConfigurationService().ValidateConfiguration(!quickValidate);
          StatusMessage = null;
        }
        catch (Exception ex) {
          ErrorMessage = ex.Message;
        }
      });
    }

    /// <summary>Called by Panel.SetValidationResult </summary>
    /// <param name="result">The validation issues</param>
    protected override void SetValidationMessages(IEnumerable<IValidationMessage> result) {
      var sb = new StringBuilder();
      if (HasIssues) {
        // Message holds only the formatted count line; AlertMessage adds a separator and one line
        // per issue for the balloon.
        sb.AppendFormat(ControlsResources.RobotInformationCenter_ConfigurationIssues, result.Count());
        this.Message = sb.ToString();

        sb.AppendLine();
        sb.AppendLine("-----------------------------------------------------------");
        foreach (var vm in result)
          sb.AppendLine(vm.Message);

        this.AlertMessage = sb.ToString();
      }
      
    }
  }

  /// <summary>
  /// The Robot Information Center will display all installed panel models.  
  /// These panel models that inherit from ActionCenterPanelModel must be in the InformationCenter Model's ActionCenterPanelModels collection.
  /// </summary>
  internal class RobotInformationCenter : ViewModelBase, IDisposable {
    /// <summary>
    /// Returns the "Desktop Apps" string that should be used for adding a ActionCenterPanelModel to Robot Information Center Panel Models 
    /// </summary>
    public static string DesktopAppsInformationPanel {
      get {
        return ControlsResources.PalPlusAppsService_CheckCompatibility_Title;
      }
    }

    /// <summary>
    /// Returns the "Configuration Validation" string that should be used for adding a ActionCenterPanelModel to Robot Information Center Panel Models
    /// </summary>
    public static string PendingMessagesInformationPanel {
      get {
        return ControlsResources.RobotInformationCenter_ConfigurationValidation_Title;
      }
    }

    private static readonly Logger logger = LogManager.GetCurrentClassLogger();
    internal PalPlusDriver Driver { get; private set; }
    internal DesktopAppsActionCenterPanelModel DesktopAppsModel { get; set; }
    internal PendingMessagesCenterPanelModel PendingMessagesModel { get; set; }
    private string _status;
    private bool _isConnected;
    readonly Dispatcher _dispatcher;
    private InformationCenterForm _informationCenterForm;
    private bool _isDisposed;

    /// <summary>
    /// Provides an enumeration of the panel models that will be displayed in the Robot Information Center. If you build validation, add your panel here.
    /// </summary>
    public IEnumerable<ActionCenterPanelModel> PanelModels {
      get {
        if (DesktopAppsModel != null)
          yield return DesktopAppsModel;

        if (PendingMessagesModel != null)
          yield return PendingMessagesModel;
      }
    }

    /// <summary>
    /// The overall display status message
    /// </summary>
    public string CenterMessage {
      get {
        if (!IsConnected)
          return ControlsResources.RobotInformationCenter_NotConnected;

        // Counts panels with issues rather than messages: 0 shows "no issues", 1 passes an empty
        // suffix, and 2 or more pass "s" for the plural.
        int numIssues = PanelModels.Count(p => p.HasIssues);
        switch (numIssues) {
          case 0: return ControlsResources.RobotInformationCenter_No_current_issues_reported;
          case 1: return string.Format(ControlsResources.RobotInformationCenter_Review, string.Empty);
          default: return string.Format(ControlsResources.RobotInformationCenter_Review, "s");
        }
      }
    }

    /// <summary>
    /// The overall second line status message
    /// </summary>
    public string CenterStatus {
      get {
        return _status;
      }
      set {
        _status = value;
        OnPropertyChanged(() => CenterStatus);
      }
    }

    private string _title = ControlsResources.RobotInformationCenter_Title;
    /// <summary>
    /// Displays the system name and host of the connected robot
    /// </summary>
    public string Title {
      get {
        return _title;
      }
      set {
        _title = value;
        OnPropertyChanged(() => Title);
      }
    }

    /// <summary>
    /// Connection state of Driver.  Enables or disables the "Validate" buttons
    /// </summary>
    public bool IsConnected {
      get {
        return _isConnected;
      }
      set {
        _isConnected = value;
        OnPropertyChanged(() => IsConnected);
      }
    }

    internal RobotInformationCenter(PalPlusDriver driver) {
      Driver = driver;

      // Captures the dispatcher of the constructing thread, so the center must be built on the UI
      // thread that will own the form.
      _dispatcher = Dispatcher.CurrentDispatcher;

      DesktopAppsModel = new DesktopAppsActionCenterPanelModel(this);
      PendingMessagesModel = new PendingMessagesCenterPanelModel(this);
      UpdateDesktopIcon();
    }

    /// <summary>Invokes a GUI update (SetValidationResult, Clear) on same thread with Dispatcher</summary>
    internal void Invoke(Action action) {
      // On the owning thread the action runs inline; from any other thread Invoke blocks until the
      // UI thread has run it.
      if (_dispatcher != null && !_dispatcher.CheckAccess()) {
        _dispatcher.Invoke(DispatcherPriority.Normal, action);
        return;
      }
      action();
    }

    /// <summary> Asynchronously Invokes a GUI update (SetValidationResult, Clear) with Dispatcher</summary>
    internal void BeginInvoke(Action action) {
      // Inline on the UI thread, otherwise queued without waiting, so code after a call may run
      // before the action does.
      if (_dispatcher != null && !_dispatcher.CheckAccess()) {
        _dispatcher.BeginInvoke(DispatcherPriority.Normal, action);
        return;
      }
      action();
    }

    /// <summary>Clears the Status of all models in the ActionCenterModel.Models collection.</summary>
    internal void ClearModels() {
      foreach (var model in PanelModels) {
        model.Clear();
      }
    }

    /// <summary>Called by model on post validation</summary>
    internal void ValidateDone() {
      OnPropertyChanged(() => CenterMessage);
      UpdateDesktopIcon();
    }

    /// <summary>Called when driver connects</summary>
    internal void Connect() {
      IsConnected = true;
      // Models are cleared before revalidation, so results from an earlier robot do not survive a
      // reconnect.
      ClearModels();
      ISystemInformation systemInformation = Driver.GetRobot().Configuration.SystemInformation;
      Uri uri = Driver.Remote.ConnectedEndpointAddress;
      Title = string.Format("{0} - {1} ({2})", ControlsResources.RobotInformationCenter_Title, systemInformation.SystemName, uri.Host);
      BeginInvoke(() => { //Not Invoke - because it might Dispose this Form if we press Validate to frequently (Updating of UI while disposing does not work well)!
        if (!_isDisposed) InformationCenterForm.DesktopNotifyIcon.Text = Title;
      });

      // Offline simulation skips the automatic validation; the panels stay empty until Validate is
      // pressed.
      if (!Driver.IsOfflineSimulation)
        foreach (var model in PanelModels)
          model.Validate(false);
      UpdateDesktopIcon();
    }

    /// <summary>Called when driver disconnects</summary>
    internal void Disconnect() {
      IsConnected = false;
      ClearModels();
      Title = ControlsResources.RobotInformationCenter_Title;
      if (_informationCenterForm != null)
        BeginInvoke(() => {
          if (_informationCenterForm != null) _informationCenterForm.DesktopNotifyIcon.Text = Title;
        });

      UpdateDesktopIcon();
    }

    /// <summary>
    /// Lazily created on the UI thread through Invoke and returns null once disposed, so callers
    /// reading it after Dispose get null.
    /// </summary>
    private InformationCenterForm InformationCenterForm {
      get {
        if (_isDisposed)
          return null;
        if (_informationCenterForm == null) {
          Invoke(() => {// DISPOSE/CREATE must be done in Invoke because it was allocate on the UI Thread
            //Getting Disposed Exception while Stopping and Creation is still running thats why we need a Invoke  
            _informationCenterForm = new InformationCenterForm(this);
            var ni = _informationCenterForm.DesktopNotifyIcon;
            var openMenuItem = _informationCenterForm.OpenRobotInfomationCenterMenuItem;
            openMenuItem.Click += _infoCenter_Click;
            openMenuItem.Enabled = true;
            ni.Icon = TerminalImages.RobotInformationCenter;
            ni.BalloonTipIcon = ToolTipIcon.Warning;
            ni.Text = ControlsResources.RobotInformationCenter_Title;
            ni.Click += desktopNotification_Click;
          });
        }
        return _informationCenterForm;
      }
    }

    /// <summary>Shows the Information Center in a WindowsForm (StartScreen)</summary>
    internal void ShowInformationCenter() {
      if (_isDisposed) return;
      BeginInvoke(() => {
        InformationCenterForm.Show();
        InformationCenterForm.BringToFront();
      });
    }

    /// <summary>Update the GUI of NotifyIcon</summary>
    private void UpdateDesktopIcon() {
      if (_isDisposed) return;
      BeginInvoke(() => { //Not Invoke - because it might Dispose this Form if we press Validate to frequently (Updating of UI while disposing does not work well)!
        if (_isDisposed) return;
        // Icon visibility is refreshed only for a form that already exists, so no form is created
        // just to update the icon.
        if (_informationCenterForm == null || _informationCenterForm.DesktopNotifyIcon == null) return;

        // The tray icon stays visible while at least one panel is not hidden.
        InformationCenterForm.DesktopNotifyIcon.Visible = PanelModels.Any(x => x.IsVisible);
      });
    }

    /// <summary>Called by PanelModel when validation messages have changed show notification</summary>
    internal void ShowDesktopNotification(ActionCenterPanelModel panelModel) {
      if (_isDisposed) return;
      BeginInvoke(() => { //Not Invoke, because we need to invoke the DesktopNotifyIcon on the UI Thread
        try {
          var ni = InformationCenterForm.DesktopNotifyIcon;
          // A panel with issues but no alert text gets no balloon and no icon change.
          if (panelModel.Title != null && panelModel.AlertMessage != null) {
            ni.Visible = true;

            // The icon is shown even when ShowPopUp suppresses the balloon; 4000 is the balloon
            // timeout in milliseconds.
            if (panelModel.ShowPopUp)
              ni.ShowBalloonTip(4000, panelModel.Title, panelModel.AlertMessage, ToolTipIcon.Warning);
            UpdateDesktopIcon();
          }
        }
        catch (Exception e) {
          logger.Error("Error ShowDesktopNotification!" + e.Message);
        }
      });
    }

    /// <summary>Show the Robot Information Center</summary>
    private void desktopNotification_Click(object sender, EventArgs e) {
      MouseEventArgs eMouse = e as MouseEventArgs;
      // Click can come without mouse data; only a left mouse click opens the center.
      if (eMouse == null)
        return;
      if (eMouse.Button == MouseButtons.Left) {
        ShowInformationCenter();
      }
    }

    /// <summary>Show the Robot Information Center</summary>
    private void _infoCenter_Click(object sender, EventArgs e) {
      ShowInformationCenter();
    }

    #region Dispose
    /// <summary> Dispose all resources</summary>
    public void Dispose() {
      if (_isDisposed)
        return;
      // Set first so queued UI actions and later calls see the disposed state and do nothing.
      _isDisposed = true;
      Driver = null;

      if (_informationCenterForm != null) {
        // The icon is captured before the field is nulled, so the queued cleanup still reaches it.
        var ni = _informationCenterForm.DesktopNotifyIcon;
        BeginInvoke(() => {// DISPOSE/CREATE must be done in Invoke because it was allocate on the UI Thread
          ni.Click -= desktopNotification_Click;
          ni.Visible = false;
        });

        if (_informationCenterForm != null) {
          _informationCenterForm.Dispose();
          _informationCenterForm.Parent = null;
        }
        _informationCenterForm = null;
      }

      if (DesktopAppsModel != null)
        (DesktopAppsModel as IDisposable).Dispose();
      DesktopAppsModel = null;

      if (PendingMessagesModel != null)
        (PendingMessagesModel as IDisposable).Dispose();
      PendingMessagesModel = null;
    }
    #endregion

  }

}
