namespace Telbezo.Palplus.Integration.Driver
{
   /// <summary>
   /// The numbers follow declaration order. Inserting a state shifts every later value, and
   /// Interrupted, at 0, is the default.
   /// </summary>
   public enum PalPlusDriverState
   {
      /// <summary>
      /// do not remove for compatibility
      /// After developercenter:Startup is running
      /// Operator/Developercenter can remove current job via Terminal stop cmd
      /// </summary>
      Interrupted,

      /// <summary>
      /// After developercenter:Startup is running
      /// Operator/Developercenter can start methods
      /// </summary>
      Ready,

      /// <summary>
      /// Before process notification "Process Started" arrived
      /// Before process notification "Process Aborted" arrived
      /// </summary>
      Running,

      /// <summary>
      /// After process notification "Process Aborted" arrived
      /// After process notification "Process Finished" arrived
      /// </summary>
      Error,
      /// <summary>
      /// After process notification "Process Aborted" arrived
      /// After process notification "Process Finished" arrived
      /// </summary>
      Busy,

      /// <summary>
      /// The driver has no connection to an instrument or simulation.
      /// </summary>
      Disconnected,

      /// <summary>
      /// Driver connected to offline simulation
      /// </summary>
      Offline,

      /// <summary>
      /// The connection to the instrument is being opened.
      /// </summary>
      Initializing,

      /// <summary>
      /// A lost connection to the instrument is being opened again.
      /// </summary>
      Reinitializing,

      NotConnected = Disconnected,
      NotInitialized = Disconnected,
      NotRegistered = Disconnected,
      Off = Disconnected,
      Connected = Ready,
      Idle = Ready,
      Processing = Running,
      Inactive = Interrupted,
      GoingInactive = Interrupted
   }
}
