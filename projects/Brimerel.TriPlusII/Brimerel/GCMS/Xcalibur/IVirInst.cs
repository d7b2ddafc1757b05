using System;
using System.Runtime.InteropServices;
using Brimerel.GCMS.Win32;

namespace Brimerel.GCMS.Xcalibur
{
	/// <summary>
	/// Dispatch-based instrument control. The GUID is that of IDispatch, so calls are bound late by
	/// name.
	/// </summary>
	[ComImport]
	[Guid("00020400-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IVirInst
	{
		/// <summary>
		/// Returns the current state as a VirInstStatus value.
		/// </summary>
		VirInstStatus GetStatus();
		/// <summary>
		/// Prepares the instrument; the result reports success.
		/// </summary>
		bool Initialize();

		/// <summary>
		/// Starts the prepared run.
		/// </summary>
		bool StartRun();
		/// <summary>
		/// Stops the run.
		/// </summary>
		bool StopRun();

		/// <summary>
		/// Sets up a run for one sequence row. MethodUnchanged in flags is a bit flag.
		/// </summary>
		bool PrepareForRun(string rawFilename, string methodFilename,
				string sequenceFileName, int sampleRow, StartMode startMode,
				string vial, double injectionVolume, RunFlags flags);

		/// <summary>
		/// Takes exclusive control of the instrument; pair it with Unlock.
		/// </summary>
		bool Lock();
		/// <summary>
		/// Releases the control taken by Lock.
		/// </summary>
		bool Unlock();
		
		/// <summary>
		/// Reports whether the instrument of the given type has stopped.
		/// </summary>
		bool InstrumentHasStopped(InstrumentType instType);

		/// <summary>
		/// Validates the method in the storage; the returned string carries the result.
		/// </summary>
		string ValidateMethod ([MarshalAs(UnmanagedType.Interface)] IStorage storage);

		/// <summary>
		/// Switches to the new operating mode.
		/// </summary>
		bool ChangeOperatingMode(OperatingMode newMode);

        /// <param name="strVial">The vial to read the barcode from. If null the current vial of the instrument is used.</param>
        /// <param name="pstrBarcode">The barcode is sent back to the caller in string format.</param>
        /// <returns>ERROR_ACCEPT ERROR_NO_BARCODE_READER ERROR_BARCODE_FAILED ERROR_RETRY ERROR_READ_FAILED</returns>
        int ReadBarcode(string strVial, ref string pstrBarcode);

        /// <param name="nEventID">The appropriate DeviceNotify code.</param>
        void NotificationEvent(short nEventID);

		/// <param name="methodFileName">This is the method name that the protocol generator validates</param>
		/// <param name="sequenceFileName">This is the full path to the currently active sequence. The sequence directory may not match the method
		/// directory as these can be configured as separate locations.</param>
		/// <param name="sequenceRow">This is the current row number in the sequence that the sample will be acquired with and where this method will be
		/// used in a sequence data acquisition.</param>
		string ValidateMethod2(string methodFileName, string sequenceFileName, int sequenceRow);
	}

	/// <summary>
	/// Event codes passed to NotificationEvent.
	/// </summary>
	public enum DeviceNotify
	{
		/// <summary>
		/// Signals that an acquisition has completed.
		/// </summary>
		AcquisitionCompleted = 21
	}

	/// <summary>
	/// How a run is started.
	/// </summary>
	public enum StartMode
	{
		/// <summary>
		/// The instrument starts the run itself.
		/// </summary>
		StartDevice = 0,
		/// <summary>
		/// The run waits for an external contact closure.
		/// </summary>
		ContactClosure = 1
	}

	/// <summary>
	/// Bit flags that may be combined.
	/// </summary>
	[Flags]
	public enum RunFlags
	{
		/// <summary>
		/// No run flags.
		/// </summary>
		None = 0,
		/// <summary>
		/// The method is the same as the one already loaded.
		/// </summary>
		MethodUnchanged = 1
	}

	/// <summary>
	/// Kinds of instrument; values count up from 0 with no gaps.
	/// </summary>
	public enum InstrumentType
	{
		/// <summary>
		/// Mass spectrometer.
		/// </summary>
		MS,
		/// <summary>
		/// Liquid chromatograph.
		/// </summary>
		LC,
		/// <summary>
		/// Gas chromatograph.
		/// </summary>
		GC,
		/// <summary>
		/// Autosampler.
		/// </summary>
		AS,
		/// <summary>
		/// Detector.
		/// </summary>
		Detector,
		/// <summary>
		/// Any other type.
		/// </summary>
		Other
	}

	/// <summary>
	/// The values start at 1, so 0 is not a valid mode.
	/// </summary>
	public enum OperatingMode
	{
		/// <summary>
		/// On.
		/// </summary>
		On = 1,
		/// <summary>
		/// Off.
		/// </summary>
		Off = 2,
		/// <summary>
		/// Standby.
		/// </summary>
		Standby = 3,
		/// <summary>
		/// Same value as On.
		/// </summary>
		OnLine = On
	}

	/// <summary>
	/// Values count from 0 in the order listed, so inserting an entry renumbers every entry after
	/// it.
	/// </summary>
	public enum VirInstStatus
	{
		/// <summary>
		/// Initializing.
		/// </summary>
		Initializing,
		/// <summary>
		/// Ready to download.
		/// </summary>
		ReadyToDownload,
		/// <summary>
		/// Downloading.
		/// </summary>
		Downloading,
		/// <summary>
		/// Preparing for the run.
		/// </summary>
		PreparingForRun,
		/// <summary>
		/// Ready for the run.
		/// </summary>
		ReadyForRun,
		/// <summary>
		/// Waiting for the contact closure.
		/// </summary>
		WaitingForContactClosure,
		/// <summary>
		/// Running.
		/// </summary>
		Running,
		/// <summary>
		/// After the run.
		/// </summary>
		PostRun,
		/// <summary>
		/// Error.
		/// </summary>
		Error,
		/// <summary>
		/// Busy.
		/// </summary>
		Busy,
		/// <summary>
		/// Not connected.
		/// </summary>
		NotConnected,
		/// <summary>
		/// Standby.
		/// </summary>
		Standby,
		/// <summary>
		/// Off.
		/// </summary>
		Off,
		/// <summary>
		/// The server failed.
		/// </summary>
		ServerFailed,
		/// <summary>
		/// Lamp warming up.
		/// </summary>
		LampWarmup,
		/// <summary>
		/// Not ready.
		/// </summary>
		NotReady,
		/// <summary>
		/// Under direct control.
		/// </summary>
		DirectControl,
		/// <summary>
		/// Waiting for the start of a sample before it is prepared.
		/// </summary>
		WaitToStart,
		/// <summary>
		/// An offline run before the injection (e.g. reading a barcode) was started.
		/// </summary>
		PreInjection,
		/// <summary>
		/// Same value as Initializing: initialized, not yet ready to download.
		/// </summary>
		Ready = Initializing,
		/// <summary>
		/// Same value as Running: a sample cycle runs and must not be interrupted.
		/// </summary>
		RunningCycle_Do_Not_Close_Request = Running,
		/// <summary>
		/// Same value as DirectControl: an offline command runs.
		/// </summary>
		OfflineCommand = DirectControl,
		/// <summary>
		/// Same value as Error: the communication with the instrument is lost.
		/// </summary>
		CommLost = Error,
		/// <summary>
		/// Same value as NotConnected.
		/// </summary>
		NOT_CONNECTED = NotConnected,
		/// <summary>
		/// Same value as Off.
		/// </summary>
		POWER_OFF = Off,
		/// <summary>
		/// Same value as ServerFailed: the status could not be read.
		/// </summary>
		UNKNOWN = ServerFailed,
		/// <summary>
		/// Same value as ServerFailed: the service (the extension module) failed.
		/// </summary>
		ExtensionModuleError = ServerFailed
	}
}
