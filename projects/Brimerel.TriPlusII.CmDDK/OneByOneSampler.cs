/*
 * Exposes an autosampler to a Chromeleon DDK device as an inject handler with volume and position
 * properties, checks programs and methods during preflight, and runs each injection through the
 * virtual instrument service proxy. Create registers the DDK handlers, and the
 * VirtualInstrumentManager setter wires the service events that report injection, script
 * completion, barcodes and syringe changes. A run moves from sequence start (save list, lock)
 * through transfer-to-run (deserialize m_method) to OnInject or the prep-ahead timer calling
 * RunInjection, then SampleInjected, SampleMethodScriptDone and UpdateStatus. The two wait flags
 * are shared by these paths, and sequence end clears everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dionex.Chromeleon.DDK;
using Dionex.Chromeleon.Symbols;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Definitions;
using Brimerel.TriPlusII.Instrument;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Utilities;
using TriPlusII.CmDDK.Common;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Modules;
using System.Globalization;
using Brimerel.TriPlusII.Common;
using System.Threading;
using System.Timers;

namespace Brimerel.TriPlusII.CmDDK
{
    /// <summary>
    /// One instance serves one DDK device. The ConfigurationSettingsValue and
    /// TriPlusIIConfigurationData setters must run before Create to take effect there, because
    /// Create reads MinVial, MaxVial and IsReadBarcode once, when it builds the property types and
    /// decides whether the BarCode property exists.
    /// </summary>
    internal class OneByOneSampler
    {
        // CmDDS Objects
        private IDDK m_DDK;
        private IDevice m_Device;
        /// <summary>
        /// Created in Create from the volume and position types; its PositionProperty,
        /// VolumeProperty and InjectCommand are the objects that the preflight checks compare
        /// program steps against by reference, so replacing the handler would make those
        /// comparisons fail.
        /// </summary>
        private IInjectHandler m_InjectHandler;

        // Designed to allow an instance to handle multiple injections without changing the PAL settings sequence table
        private SampleList m_SampleList = new SampleList();

        // Reference to host device
        private VirtualInstrumentManager m_VirtualInstrumentManager = null;
        /// <summary>
        /// Supplies MinVial and MaxVial for the integer position types built in Create and in
        /// UpdatePositionPropertyWithCurrentConfigurationOfPal3; the default instance is used when
        /// the setter is never called.
        /// </summary>
        private ConfigurationSettingsValue m_ConfigurationSettingsValue = new ConfigurationSettingsValue();
        /// <summary>
        /// Read by Create (IsReadBarcode), the volume preflight and batch sample checks,
        /// RunInjection and transfer-to-run (IsExtractInjectionVolumeFromMethod), and
        /// ValidateMethod. OnTransferPreflightToRun tests it for null, but most other readers use
        /// it directly.
        /// </summary>
        private TriPlusIIConfigurationData m_TriPlusIIConfigurationData = new TriPlusIIConfigurationData();
        /// <summary>
        /// Rebuilt as a new integer type on every UpdateStatus call that is not made during a
        /// disconnect, then handed to the inject handler together with a fresh volume type.
        /// </summary>
        private ITypeInt m_positionWithCurrentConfigurationOfPal3;
        /// <summary>
        /// Only created when IsReadBarcode is true at Create time; UpdateStatus and the
        /// barcode-read handler update it inside try/catch blocks that log any exception.
        /// </summary>
        private IStringProperty m_BarCodeProperty;
        /// <summary>
        /// Standard status property with the two named values 0 and 1; it is set to 1 at sequence
        /// start and back to 0 at sequence end.
        /// </summary>
        private IIntProperty m_ReadyProperty;
        /// <summary>
        /// Last volume accepted by OnSetVolume; RunInjection takes its volume from the sample list
        /// or the method instead.
        /// </summary>
        private double m_Volume;
        /// <summary>
        /// Stored by OnSetPosition before the position is validated, so a rejected value is kept as
        /// well; UpdateStatus uses it to ask for the barcode of the finished sample.
        /// </summary>
        private int m_Position;
        /// <summary>
        /// True from a successful RunInjection until SampleInjected, a LoadSample/WarmStart/Stop
        /// broadcast, sequence end or a finished sample in UpdateStatus; SampleInjected only
        /// notifies the inject handler while it is true.
        /// </summary>
        private bool m_IsWaitForInjectResponse = false;

        /// <summary>
        /// These bounds define the DDK volume type range in Create and in
        /// UpdatePositionPropertyWithCurrentConfigurationOfPal3, and OnPreflightSetVolume repeats
        /// the same range check for the preflight warning.
        /// </summary>
        private const double minVol = 0.1;      // Min. inj. vol.
        private const double maxVol = 20000.0;  // Max. inj. vol.

        // Property-values (set in Preflight)
        LcTriPlusII2017MethodData m_method;

        // Data from Preflight
        private byte[] m_dataBlob = null;
        /// <summary>
        /// Holds the standard tray description property;
        /// UpdateTrayDescriptionWithCurrentConfigurationOfPal3 writes the generated layout string
        /// into it.
        /// </summary>
        IStringProperty m_TrayDesciptionProperty;

        // flags that inject step has been executed
        private bool m_IsWaitForDone = false;

        // to locate entries in Diag log
        private string m_prefixForTimingTesting = "--- ";
        /// <summary>
        /// Last layout string built from the trays reported by the service; it is overwritten on
        /// each successful rebuild.
        /// </summary>
        private string m_TrayDescription = string.Empty;

        #region IDDS core functions

        internal IDevice Device
        {
            // Returns the device passed to Create, or null before Create has run.
            get { return m_Device; }
        }

        /// <summary>
        /// Sets singleton host instance.
        /// </summary>
        internal VirtualInstrumentManager VirtualInstrumentManager
        {
            // Moves the five service subscriptions from the previous manager to the new one.
            // Unsubscribing first stops an old manager from still calling these handlers, and
            // setting null simply detaches. The handlers read AppEnvironment and the proxy from
            // this field without a null check, so it has to be set before any DDK or service event
            // arrives.
            set
            {
                if (m_VirtualInstrumentManager != null)
                {
                    m_VirtualInstrumentManager.VirInstService.SampleInjected -= new DataEventHandler(VirInstService_SampleInjected);
                    m_VirtualInstrumentManager.VirInstService.SyringeExchanged -= new DataEventHandler(VirInstService_SyringeExchanged);
                    m_VirtualInstrumentManager.VirInstService.SampleMethodScriptDone -= new SampleEventHandler(VirInstService_SampleMethodScriptDone);
                    m_VirtualInstrumentManager.VirInstService.SampleBarcodeRead -= new DataEventHandler(VirInstService_SampleBarcodeRead);
                    m_VirtualInstrumentManager.VirInstService.SamplerStatusMessage -= new DataEventHandler(VirInstService_SamplerStatusMessage);
                }

                m_VirtualInstrumentManager = value;

                if (m_VirtualInstrumentManager != null)
                {
                    m_VirtualInstrumentManager.VirInstService.SampleInjected += new DataEventHandler(VirInstService_SampleInjected);
                    m_VirtualInstrumentManager.VirInstService.SyringeExchanged += new DataEventHandler(VirInstService_SyringeExchanged);
                    m_VirtualInstrumentManager.VirInstService.SampleMethodScriptDone += new SampleEventHandler(VirInstService_SampleMethodScriptDone);
                    m_VirtualInstrumentManager.VirInstService.SampleBarcodeRead += new DataEventHandler(VirInstService_SampleBarcodeRead);
                    m_VirtualInstrumentManager.VirInstService.SamplerStatusMessage += new DataEventHandler(VirInstService_SamplerStatusMessage);
                }
            }
        }

        /// <summary>
        /// Sets the TriPlusII configuration.
        /// </summary>
        internal TriPlusIIConfigurationData TriPlusIIConfigurationData
        {
            set
            {
                m_TriPlusIIConfigurationData = value;
            }
        }


        internal global::TriPlusII.CmDDK.Common.ConfigurationSettingsValue ConfigurationSettingsValue
        {
            set
            {
                m_ConfigurationSettingsValue = value;

            }
        }



        /// <summary>
        /// Create the DDS component that represents the TriPlusII sampler.
        /// </summary>
        internal void Create(IDDK ddk, IDevice device)
        {
            // Both references must be stored before the data types are created, since every
            // following call goes through m_DDK or m_Device.
            m_DDK = ddk;
            m_Device = device;

            // Create new data types
            ITypeDouble volume = m_DDK.CreateDouble(minVol, maxVol, 2);
            // Two decimal places with bounds of 0.1 to 20000, so the DDK accepts for example 1.25
            // µL but not 0.05 µL.
            volume.Unit = "µL";

            // The named values are added to this type before CreateInjectHandler, so the handler
            // is created with the offline layout; UpdateStatus later replaces the type with one
            // built from the connected trays.
            ITypeInt position = m_DDK.CreateInt(m_ConfigurationSettingsValue.MinVial, m_ConfigurationSettingsValue.MaxVial);

            UpdatePositionPropertyWithoutConnectionToPal3(position);
            ITypeString trayDesciptionDataType = m_DDK.CreateString(10000); // max length
            m_TrayDesciptionProperty = m_Device.CreateStandardProperty(StandardPropertyID.StanTrayDescription, trayDesciptionDataType);
            // Every listed audit level is combined with bitwise OR, so changes to the tray
            // description are audited at each of these levels.
            m_TrayDesciptionProperty.AuditLevel = AuditLevel.Fatal | AuditLevel.Error | AuditLevel.Warning | AuditLevel.Run | AuditLevel.Info | AuditLevel.Debug;

            // Create containers for the new properties
            m_InjectHandler = m_Device.CreateInjectHandler(volume, position);

            // Set defaults
            m_InjectHandler.VolumeProperty.Update(1.0);
            // Defaults of 1.0 µL and position 1 are pushed before the set handlers are attached,
            // so these updates are not routed through OnSetVolume or OnSetPosition.
            m_InjectHandler.PositionProperty.Update(1);

            // Register event handlers
            m_InjectHandler.PositionProperty.OnSetProperty += new SetPropertyEventHandler(OnSetPosition);
            // Each property gets two handlers: the preflight one only issues audit warnings, while
            // the set one stores the value and updates the property.
            m_InjectHandler.PositionProperty.OnPreflightSetProperty += new SetPropertyEventHandler(OnPreflightSetPosition);
            m_InjectHandler.VolumeProperty.OnSetProperty += new SetPropertyEventHandler(OnSetVolume);
            m_InjectHandler.VolumeProperty.OnPreflightSetProperty += new SetPropertyEventHandler(OnPreflightSetVolume);
            m_InjectHandler.InjectCommand.OnCommand += new CommandEventHandler(OnInject);
            // Broadcasts are used to clear the injection wait state on LoadSample, WarmStart and
            // Stop.
            m_Device.OnBroadcast += new BroadcastEventHandler(OnBroadcast);

            // Preflight handler
            m_Device.OnPreflightBegin += new PreflightEventHandler(m_Device_OnPreflightBegin);
            m_Device.OnPreflightEnd += new PreflightEventHandler(m_Device_OnPreflightEnd);
            m_Device.OnTransferPreflightToRun += new PreflightEventHandler(m_Device_OnTransferPreflightToRun);
            m_Device.OnBatchPreflightBegin += new BatchPreflightEventHandler(m_Device_OnBatchPreflightBegin);
            m_Device.OnBatchPreflightSample += new SamplePreflightEventHandler(m_Device_OnBatchPreflightSample);
            m_Device.OnBatchPreflightStandAloneProgram += new BatchEntryPreflightEventHandler(m_Device_OnBatchPreflightStandAloneProgram);
            m_Device.OnBatchPreflightEmergencyProgram += new BatchEntryPreflightEventHandler(m_Device_OnBatchPreflightEmergencyProgram);
            m_Device.OnBatchPreflightPowerFailureProgram += new BatchEntryPreflightEventHandler(m_Device_OnBatchPreflightPowerFailureProgram);
            m_Device.OnBatchPreflightEnd += new BatchPreflightEventHandler(m_Device_OnBatchPreflightEnd);

            // Sequence start and end bracket a run: they save or clear the sample list, set the
            // Ready status, and lock or unlock operation on the instrument.
            m_Device.OnSequenceStart += new SequencePreflightEventHandler(m_Device_OnSequenceStart);
            m_Device.OnSequenceEnd += new SequencePreflightEventHandler(m_Device_OnSequenceEnd);
            m_Device.OnSequenceChange += new SequenceChangeEventHandler(m_Device_OnSequenceChange);

            // The BarCode property exists only when barcode reading was configured before Create;
            // toggling the setting afterwards does not add or remove it.
            if (m_TriPlusIIConfigurationData.IsReadBarcode)
            {
                m_BarCodeProperty = m_Device.CreateProperty("BarCode", "Sample barcode", m_DDK.CreateString(1024));
                m_BarCodeProperty.Writeable = false;
            }

            // Called last, so the Ready status is created after all other properties and starts at
            // NotReady.
            CreateReadyProperty();
        }

        private void CreateReadyProperty()
        {
            // The range 0..1 matches the two named values, so only NotReady and Ready can be
            // shown.
            ITypeInt readyDataType = m_DDK.CreateInt(0, 1);
            readyDataType.AddNamedValue("NotReady", 0);
            readyDataType.AddNamedValue("Ready", 1);
            m_ReadyProperty = m_Device.CreateStandardProperty(StandardPropertyID.StanStatus, readyDataType);
            m_ReadyProperty.Update(0);
        }

        private void SetReady()
        {
            m_ReadyProperty.Update(1);
        }

        private void SetNotReady()
        {
            m_ReadyProperty.Update(0);
        }


        /// <summary>
        /// Reacts to three broadcasts and ignores all others and a null argument. For each of the
        /// three it clears both wait flags, releases the termination delay and raises the
        /// prep-ahead input signal, so a later service event will not be taken as a reply to an
        /// injection that was dropped.
        /// </summary>
        private void OnBroadcast(BroadcastEventArgs args)
        {
            if (args != null)
            {
                switch (args.Broadcast)
                {
                    case Broadcast.LoadSample:
                    case Broadcast.WarmStart:
                    case Broadcast.Stop:
                        {
                            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnBroadcast args.Broadcast = " + args.Broadcast;
                            LogUtility.LogMessage(msg);

                            m_IsWaitForInjectResponse = false;
                            m_IsWaitForDone = false;

                            // tell inst that handler doesn't expect another inject
                            m_Device.DelayTermination = false;
                            // when running standalone, presence of prep ahead input will prevent inject from working. For Stop we want that. Set it to default true.
                            m_VirtualInstrumentManager.SetPrepPrepAheadInputSignal(true);
                        }
                        break;
                    default: break;
                }
            }

        }

        /// <summary>
        /// Position property set handler.
        /// </summary>
        private void OnSetPosition(SetPropertyEventArgs args)
        {
            // Runs when the position is set at run time. The value is stored first, then checked
            // with ValidateVial. A result of 1 leads to a GetNextVial call whose type name is
            // logged and audited as a warning, and the property is left unchanged; any other
            // result writes the position to the property. A null value only produces an
            // Err_InvalidPosition warning.
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSetPosition handler begin";
            LogUtility.LogMessage(msg);
            // Direct cast, so arguments of another type throw InvalidCastException here instead of
            // being skipped as the preflight handlers do.
            SetIntPropertyEventArgs intArgs = (SetIntPropertyEventArgs)args;
            if (intArgs.NewValue != null)
            {
                m_Position = intArgs.NewValue.Value;

                var valid = m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.ValidateVial(m_Position.ToString(), "", true);
                if (valid == 1u)
                {
                    string vialTypeName = "";
                    m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.GetNextVial(ref vialTypeName, "", "");
                    msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler::OnSetPosition - m_Position = " + m_Position + " - Error " +
                        vialTypeName;
                    LogUtility.LogMessage(msg);
                    m_Device.AuditMessage(AuditLevel.Warning, Properties.Resources.Msg_Sampler + vialTypeName);
                }
                else
                {
                    m_InjectHandler.PositionProperty.Update(m_Position);
                }
            }
            else
                m_Device.AuditMessage(AuditLevel.Warning, Properties.Resources.Err_InvalidPosition);

            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSetPosition handler end";
            LogUtility.LogMessage(msg);
        }


        /// <summary>
        /// Volume preflight property set handler.
        /// </summary>
        private void OnPreflightSetVolume(SetPropertyEventArgs args)
        {
            // Returns early on null arguments, non-double arguments or a null value, so nothing is
            // logged in those cases. Checks only run when the run context carries the method blob.
            if (args == null)
                return;
            SetDoublePropertyEventArgs doubleArgs = args as SetDoublePropertyEventArgs;
            if (doubleArgs == null)
                return;

            if (null == doubleArgs.NewValue)
                return;

            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnPreflightSetVolume handler begin";
            LogUtility.LogMessage(msg);

            if (args.RunContext != null && args.RunContext.BlobData != null)
            {
                byte[] dataBlob = GetDataBlob(args.RunContext);
                if (dataBlob != null)
                {
                    var methodData = MethodUtility.Deserialize<LcTriPlusII2017MethodData>(dataBlob);
                    // When the configuration takes the volume from the method, the sequence volume
                    // is not checked at all during preflight.
                    if (!m_TriPlusIIConfigurationData.IsExtractInjectionVolumeFromMethod)
                    {
                        // Example: 25000 µL is above 20000 and yields Err_InjectVolumeOutOfRange2
                        // with the value and both limits formatted in µL; the syringe check is
                        // then skipped.
                        if (doubleArgs.NewValue < OneByOneSampler.minVol || doubleArgs.NewValue > OneByOneSampler.maxVol)
                        {
                            m_Device.AuditMessage(AuditLevel.Warning, string.Format(CultureInfo.CurrentCulture, Properties.Resources.Err_InjectVolumeOutOfRange2, Common.CmDDKUtilities.FormatValue(doubleArgs.NewValue.ToString(), "µL"), Common.CmDDKUtilities.FormatValue(OneByOneSampler.minVol.ToString(), "µL"), Common.CmDDKUtilities.FormatValue(OneByOneSampler.maxVol.ToString(), "µL")));
                        }
                        else
                        {
                            IDictionary<string, DataValue> dataValues = methodData.GetMethodParameters();
                            if (dataValues.Keys.Contains("tool"))
                            {
                                DataValue toolParameter = dataValues["tool"];
                                List<SyringeModule> syringes = this.m_VirtualInstrumentManager.TriPlusIIInstrumentData.Syringes;

                                // Addresses are compared after URL unescaping on both sides, so an
                                // escaped and an unescaped form of the same address match. The
                                // syringe limit is applied only when exactly one syringe matches;
                                // zero or several matches give no warning.
                                IEnumerable<SyringeModule> syringesByAddress = syringes.Where(it => Uri.UnescapeDataString(it.Address) == Uri.UnescapeDataString(toolParameter.Value.ToString()));
                                if (syringesByAddress.Count() == 1)
                                {
                                    SyringeModule syringe = syringesByAddress.First();
                                    var volMax = syringe.Volume;
                                    // Example: 50 µL with a matched syringe of volume 10 produces
                                    // a warning naming the syringe ID and the range 0.0 to 10 µL.
                                    if (doubleArgs.NewValue > volMax)
                                    {
                                        this.m_Device.AuditMessage(AuditLevel.Warning, string.Format(CultureInfo.CurrentCulture, Properties.Resources.Err_InjectVolumeOutRangeOfUsedSyringe, Common.CmDDKUtilities.FormatValue(doubleArgs.NewValue.ToString(), "µL"), syringe.ID, Common.CmDDKUtilities.FormatValue("0.0", "µL"), Common.CmDDKUtilities.FormatValue(volMax.ToString(), "µL")));
                                    }
                                }
                            }
                        }
                    }
                }
            }


            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnPreflightSetVolume handler end";
            LogUtility.LogMessage(msg);
        }

        /// <summary>
        /// Position preflight property set handler.
        /// </summary>
        private void OnPreflightSetPosition(SetPropertyEventArgs args)
        {
            // Same guards as the volume preflight: null arguments, other argument types or a null
            // value return before anything is logged.
            if (args == null)
                return;
            SetIntPropertyEventArgs intArgs = args as SetIntPropertyEventArgs;
            if (intArgs == null)
                return;
            if (null == intArgs.NewValue) // check for this, otherwise a crash with nullReferenceException
                return;

            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnPreflightSetPosition handler begin";
            LogUtility.LogMessage(msg);
            var valid = m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.ValidateVial(intArgs.NewValue.Value.ToString(), "", true);

            // With a validation result of 1, the position is checked against the limits from
            // GetMinMaxVial; outside them a range warning with both limits is issued, inside them
            // the next vial type name is fetched and audited as a warning.
            if (valid == 1u)
            {
                int min = 0;
                int max = 0;
                m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.GetMinMaxVial(ref min, ref max);

                // Example: limits 1 and 162 with position 200 give the warning for the range 1 to
                // 162.
                if (intArgs.NewValue.Value > max || intArgs.NewValue.Value < min)
                {
                    m_Device.AuditMessage(AuditLevel.Warning, string.Format(CultureInfo.CurrentCulture, Properties.Resources.Err_InjectPositionOutOfRange, min.ToString(), max.ToString()));
                }
                else
                {
                    string vialTypeName = "";
                    m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.GetNextVial(ref vialTypeName, "", "");
                    msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler::OnSetPosition - m_Position = " + m_Position + " - Error " +
                        vialTypeName;
                    LogUtility.LogMessage(msg);
                    m_Device.AuditMessage(AuditLevel.Warning, Properties.Resources.Msg_Sampler + vialTypeName);
                }
            }
            else if (args.RunContext != null && args.RunContext.BlobData != null)
            {
                byte[] dataBlob = GetDataBlob(args.RunContext);
                if (dataBlob != null)
                {
                    var methodData = MethodUtility.Deserialize<LcTriPlusII2017MethodData>(dataBlob);
                }
            }

            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnPreflightSetPosition handler end";
            LogUtility.LogMessage(msg);
        }

        /// <summary>
        /// Volume property set handler.
        /// </summary>
        private void OnSetVolume(SetPropertyEventArgs args)
        {
            // Stores the volume and writes it back to the property without any range check of its
            // own; a null value only produces an Err_InvalidVolume warning. The direct cast throws
            // for non-double arguments.
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSetVolume handler begin";
            LogUtility.LogMessage(msg);
            SetDoublePropertyEventArgs doubleArgs = (SetDoublePropertyEventArgs)args;
            if (doubleArgs.NewValue != null)
            {
                m_Volume = doubleArgs.NewValue.Value;
                m_InjectHandler.VolumeProperty.Update(m_Volume);
            }
            else
                m_Device.AuditMessage(AuditLevel.Warning, Properties.Resources.Err_InvalidVolume);

            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSetVolume handler end";
            LogUtility.LogMessage(msg);
        }

        /// <summary>
        /// Inject command handler.
        /// </summary>
        private void OnInject(CommandEventArgs args)
        {
            // Handles the Inject command. Termination is delayed first, up to 900 seconds, so the
            // instrument keeps the handler alive while the PAL3 works; the delay is cleared again
            // by a broadcast, transfer-to-run or the script-done event.
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnInject handler begin (TerminationTimeout=15 minutes)";
            LogUtility.LogMessage(msg);

            Device.DelayTermination = true;
            Device.TerminationTimeout = 900; // 15 minutes

            try
            {
                // When the sample list reports a running script, no new injection is started here;
                // the handler waits one second and raises the prep-ahead input signal instead.
                if (m_SampleList.IsAScriptRunning())
                {
                    Thread.Sleep(1000);     // Ensure 'ScriptDone/HardwareStop' signal was already received. Or if this is script A aka Prep, then ensure script B (priority1) doesn't carry on to do the inject
                    // Ensure all asynch timers set by previous call StartPrepAheadTimer() have elapsed before allowing this inject (which may result in another call to StartPrepAheadTimer()).
                    LogUtility.LogMessage("InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnInject before SetPrepPrepAheadInputSignal(true)");
                    bool needToWaitForInjection = m_IsWaitForInjectResponse; // if early loop breas is hit, use this to ensure SetPrepPrepAheadInputSignal(true) is sent exaxtly once.  Prevents power-failure script getting into prep-ahead.
                    m_VirtualInstrumentManager.SetPrepPrepAheadInputSignal(true);
                    LogUtility.LogMessage("InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnInject after SetPrepPrepAheadInputSignal(true)");
                }
                else // Inst has asked the driver to carry out an injection. 'Don't stop me now' flag allows needed communication with PAL3 to occur to carry this
                     // out without inst interfering. This flag is unset when our inst Term() is called via the call to .Reset() below.
                {
                    string namedPosition = null;
                    double volume = Double.MinValue;


                    // The position and volume come from the saved sequence, not from the
                    // properties. When GetCurrentPosition returns false nothing is injected, and
                    // DelayTermination stays true until one of the handlers that clear it runs.
                    if (m_SampleList.GetCurrentPosition(ref namedPosition, ref volume))
                    {
                        m_VirtualInstrumentManager.SetPrepPrepAheadInputSignal(true);
                        RunInjection(namedPosition, volume, false); // e.g. for standalone use, to prime the system.
                    }
                }
                LogUtility.LogMessage("InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnInject handler end");
            }
            catch (NamedPositionMismatchException exc)
            {
                // A mismatch between the expected and actual named position from the sample list
                // is reported as an Error audit with both names; any other exception is only
                // logged.
                string auditMsg = string.Format(Properties.Resources.Msg_ExpectedActualNamedPosition, exc.ExpectedNamedPosition, exc.ActualNamedPosition);
                this.m_Device.AuditMessage(AuditLevel.Error, auditMsg);
            }
            catch (Exception exc)
            {
                LogUtility.LogError("Sampler.OnInject", exc);
            }
        }


        private void RunInjection(string namedPosition, double volumeFromSequenceList, bool wasStartedAsPrepAhead) // When method requires it, sampleVolume can come from method rather than volumeFromSequenceList
        {
            // Chooses the volume to inject and builds the audit text that records how it was
            // chosen, then passes both to the three-argument overload.
            double volume = volumeFromSequenceList;
            // When the configuration takes the volume from the method, a "sampleVolume" method
            // parameter overrides the sequence volume. If the method has no such key, the sequence
            // volume is kept, as it is when no method was set during transfer to run.
            if (m_TriPlusIIConfigurationData.IsExtractInjectionVolumeFromMethod && m_method != null)
            {
                volume = volumeFromSequenceList;
                int sampleVolumeIndex = m_method.MethodParameterKeys.IndexOf("sampleVolume");
                // Example: sequence volume 5 µL and a method whose sampleVolume parameter is 2
                // gives 2 µL; if the key is missing, 5 µL is kept.
                if (sampleVolumeIndex != -1)
                {
                    volume = (double)m_method.MethodParameters[sampleVolumeIndex].Value;
                }
            }

            // A null m_method is shown in the audit text as false and 0, so the message can still
            // be formatted before any transfer to run.
            bool enablePrepAHeadFromMethod = m_method != null && m_method.EnablePrepAhead; // Used just for printing
            decimal MinimumWaitTimeAfterInjectionFromMethod = m_method != null ? m_method.MinimumWaitTimeAfterInjection : 0m; // Used just for printing

            // The formatted text includes the volume, the named position, the configuration flag,
            // the prep-ahead setting, the minimum wait time and whether this call came from the
            // prep-ahead timer.
            string injectionAuditMsg = String.Format(CultureInfo.CurrentCulture, Brimerel.TriPlusII.CmDDK.Properties.Resources.Msg_SamplerInjectingWithIsExtractInjectionVolumeFromMethod,
                Common.CmDDKUtilities.FormatValue(volume.ToString(),"µL"), 
                namedPosition,
                m_TriPlusIIConfigurationData.IsExtractInjectionVolumeFromMethod, 
                enablePrepAHeadFromMethod, 
                MinimumWaitTimeAfterInjectionFromMethod,
                wasStartedAsPrepAhead);

            RunInjection(namedPosition, volume, injectionAuditMsg);

        }


        /// <summary>
        /// Both wait flags are cleared before the proxy call, so a failed start never leaves the
        /// state of an earlier injection active.
        /// </summary>
        private void RunInjection(string namedPosition, double volume, string auditMsg)
        {
            m_IsWaitForInjectResponse = false;
            m_IsWaitForDone = false;

            // The timing prefix is put in front of the audit text so the injection, injection-done
            // and sample-done lines can be located together in the log.
            m_Device.AuditMessage(AuditLevel.Normal, m_prefixForTimingTesting + auditMsg);
            LogUtility.LogMessage("InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - Injecting: " + auditMsg);

            bool lockOperation = false;
            // Sends the deserialized method blob from transfer-to-run, the barcode setting, the
            // volume and the named position. lockOperation is an output that the failure branch
            // uses to say whether locking was the cause.
            if (m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.RunInjection(m_dataBlob, m_TriPlusIIConfigurationData.IsReadBarcode, volume, namedPosition, int.MinValue, ref lockOperation))
            {
                // Only after a successful start do both flags become true and the script-start
                // time of this named position get recorded; the prep-ahead timing later works from
                // these timestamps.
                m_IsWaitForInjectResponse = true;
                m_IsWaitForDone = true;
                m_SampleList.Set_MethodScriptStarted_TimeStamp(namedPosition);
            }
            else
            {
                // Example: a failed start with lockOperation set yields Err_InjectionFailed
                // followed by a space and ERR_LockOperation; otherwise only Err_InjectionFailed.
                string additionalDetails = lockOperation ? " " + Properties.Resources.ERR_LockOperation : "";
                string auditMessage = 
                    Properties.Resources.Err_InjectionFailed + additionalDetails;
                m_Device.AuditMessage(AuditLevel.Error, auditMessage);
            }
        }


        /// <summary>
        /// Preflight handler for BeginPreflight event.
        /// </summary>
        private void m_Device_OnPreflightBegin(PreflightEventArgs args)
        {
            // Only checked while the proxy reports a connection: exactly one prep-ahead input
            // signal is expected, and zero or more than one gives an Error audit. Without a
            // connection nothing is checked.
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnPreflightBegin handler begin";
            LogUtility.LogMessage(msg);

            bool isConnected = m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsConnected();
            if (isConnected)
            {
                int iPrepPrepAheadInptutSignalCount = m_VirtualInstrumentManager.GetPrepPrepAheadInputSignalCount();
                if (iPrepPrepAheadInptutSignalCount == 0)
                {
                    this.m_Device.AuditMessage(AuditLevel.Error, Properties.Resources.ERR_NoPrepAheadInputSignal);
                }
                else if (iPrepPrepAheadInptutSignalCount > 1)
                {
                    this.m_Device.AuditMessage(AuditLevel.Error, Properties.Resources.ERR_TooManyPrepAheadInputSignal);
                }
            }

            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnPreflightBegin handler end";
            LogUtility.LogMessage(msg);
        }

        /// <summary>
        /// Preflight handler for EndPreflight event.
        /// </summary>
        private void m_Device_OnPreflightEnd(PreflightEventArgs args)
        {
            // Checks apply only to programs with at least one command step. Semantic checks run
            // for both ready and semantic checks; method import and validation run only for ready
            // checks. Any exception is logged and swallowed, so preflight continues.
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnPreflightEnd handler begin";
            LogUtility.LogMessage(msg);

            try
            {
                if (args == null || args.RunContext == null)
                    return;

                if (HasProgramCommandStep(args.RunContext.ProgramSteps))
                {
                    if (args.RunContext.IsReadyCheck || args.RunContext.IsSemanticCheck)
                    {
                        ExecuteSemanticChecks(ref args);
                    }

                    if (args.RunContext.IsReadyCheck)
                    {
                        // ValidateMethod runs only after the exported methods from the same blob
                        // have been passed to ImportMethods.
                        ImportMethods(args.RunContext);

                        // Validate the sample method for run at last
                        ValidateMethod(args.RunContext);
                    }
                }
                msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnPreflightEnd handler end";
                LogUtility.LogMessage(msg);
            }
            catch (Exception exc)
            {
                LogUtility.LogError("Sampler.m_Device_OnPreflightEnd", exc);
            }
        }

        /// <summary>
        /// Preflight handler for TransferPreflightToRun event.
        /// </summary>
        private void m_Device_OnTransferPreflightToRun(PreflightEventArgs args)
        {
            // Prepares the run. The termination delay is released, the method blob is read and
            // deserialized into m_method, its parameters are written to the audit trail, and the
            // volume source is announced. If the run has no blob, m_dataBlob becomes null while
            // m_method keeps the value from an earlier transfer.
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnTransferPreflightToRun handler begin";
            LogUtility.LogMessage(msg);

            try
            {
                // tell inst that our delay has ended
                m_Device.DelayTermination = false;

                m_dataBlob = GetDataBlob(args.RunContext);
                if (m_dataBlob != null)
                {
                    m_method = MethodUtility.Deserialize<LcTriPlusII2017MethodData>(m_dataBlob);
                }

                // We can dump out the current method config info used for the run
                LogAuditMessageForMethod(m_dataBlob);

                if (this.m_TriPlusIIConfigurationData != null && m_dataBlob != null)
                {
                    bool isExtractInjectionVolumeFromMethod = this.m_TriPlusIIConfigurationData.IsExtractInjectionVolumeFromMethod;
                    this.m_Device.AuditMessage(AuditLevel.Normal, string.Format(@"{0}: {1}",
                        Properties.Resources.Msg_ExtractInjectionVolumeFromMethod,
                        isExtractInjectionVolumeFromMethod));

                    // With volume extraction on, the proxy reads the sample volume from the blob
                    // and it is audited; otherwise the audit says the method volume is ignored.
                    if (isExtractInjectionVolumeFromMethod)
                    {
                        double sampleVolume = this.m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.ExtractInjectionVolumeFromMethod(m_dataBlob);
                        string displayMessage = string.Format(Properties.Resources.Msg_TakeSampleVolumeFromMethod, sampleVolume);
                        this.m_Device.AuditMessage(AuditLevel.Normal, displayMessage);
                    }
                    else
                    {
                        this.m_Device.AuditMessage(AuditLevel.Normal, Properties.Resources.Msg_IgnoreSampleVolumeFromMethod);
                    }
                }

                msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnTransferPreflightToRun handler end";
                LogUtility.LogMessage(msg);
            }
            catch (Exception exc)
            {
                LogUtility.LogError("Sampler.m_Device_OnTransferPreflightToRun", exc);
            }
        }

        private void CheckSequenceInjVolPrecision(IRunContext runContext, double injectVolume)
        {
            byte[] dataBlob = GetDataBlob(runContext);
            if (dataBlob != null)
            {
                LcTriPlusII2017MethodData method = MethodUtility.Deserialize<LcTriPlusII2017MethodData>(dataBlob);
            }

        }

        /// <summary>
        /// Preflight handler for SequenceStart event.
        /// </summary>
        private void m_Device_OnSequenceStart(SequencePreflightEventArgs args)
        {
            // Order matters: blank samples are reported first, then the sequence is saved for
            // OnInject and the prep-ahead timing, the status becomes Ready, and operation is
            // locked. A failed lock is only written to the log as an error.
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSequenceStart handler begin";
            LogUtility.LogMessage(msg);

            Abort_IfSampleTypeBlank(args);

            m_SampleList.SaveSequence(args);

            SetReady();

            bool result = m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.LockOperation();
            if (!result)
            {
                msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSequenceStart handler: LockOperation=false";
                LogUtility.LogMessage(msg, LogUtility.Log.MessageType.Error);

            }

            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSequenceStart handler end";
            LogUtility.LogMessage(msg);
        }

        /// <summary>
        /// Collects the position of every Blank sample and, if there are any, issues one Error
        /// audit that lists them. Example: blanks at A1 and B2 give the two resource texts followed
        /// by "A1 B2 " with a trailing space.
        /// </summary>
        private void Abort_IfSampleTypeBlank(SequencePreflightEventArgs args)
        {
            List<string> blankNamedPositions = new List<string>(); ;
            foreach (ISamplePreflight e in args.SequencePreflight.Samples)
            {
                if (e.SampleType == SampleType.Blank)
                {
                    // Blank samples (typically used for detecting event markers) are not supported
                    blankNamedPositions.Add(e.Position);
                }
            }

            // If any blanks were found, prevent the sequence from running
            if (blankNamedPositions.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Properties.Resources.Msg_BlankSamplesNotSupported);
                sb.Append(" ");
                sb.Append(Properties.Resources.Msg_BlankSamplesAreAtPosition);
                sb.Append(" ");
                foreach (string pos in blankNamedPositions)
                {
                    sb.Append(pos);
                    sb.Append(" ");
                }
                this.m_Device.AuditMessage(AuditLevel.Error, sb.ToString());
            }
        }

        /// <summary>
        /// Preflight handler for SequenceEnd event.
        /// </summary>
        private void m_Device_OnSequenceEnd(SequencePreflightEventArgs args)
        {
            // Undoes the sequence state in order: clears the sample list and both flags, drops the
            // blob, sets NotReady, raises the prep-ahead signal, unlocks, and finally calls Reset
            // on the manager. Only a true result from UnlockOperation is logged as an error.
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSequenceEnd handler begin";
            LogUtility.LogMessage(msg);

            m_SampleList.Clear();

            m_IsWaitForInjectResponse = false;

            m_IsWaitForDone = false;

            m_dataBlob = null;

            SetNotReady();
            m_VirtualInstrumentManager.SetPrepPrepAheadInputSignal(true);

            // UnlockOperation returns the remaining lock state: true means still locked.
            bool result = m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.UnlockOperation();
            if (result)
            {
                msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSequenceEnd handler: UnlockOperation=true";
                LogUtility.LogMessage(msg, LogUtility.Log.MessageType.Error);

            }

            m_VirtualInstrumentManager.Reset();

            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSequenceEnd handler end";
            LogUtility.LogMessage(msg);
            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " ============";
            LogUtility.LogMessage(msg);
        }

        /// <summary>
        /// Preflight handler for Sequence Change event.
        /// </summary>
        private void m_Device_OnSequenceChange(SequencePreflightEventArgs oldSequenceArgs, SequencePreflightEventArgs newSequenceArgs)
        {
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSequenceChange handler begin";
            LogUtility.LogMessage(msg);

            // Replaces the saved sample list with the changed sequence; the old sequence arguments
            // are not used.
            m_SampleList.SaveSequence(newSequenceArgs);

            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - OnSequenceChange handler end";
            LogUtility.LogMessage(msg);
        }

        /// <summary>
        /// Preflight handler for BatchPreflight event.
        /// </summary>
        private void m_Device_OnBatchPreflightBegin(BatchPreflightEventArgs args)
        {
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnBatchPreflightBegin handler begin";
            LogUtility.LogMessage(msg);

            // We need updates on data blobs so that we get the position-in-tray values (which are not shown by the PAL3 TS screen)
            args.BatchPreflight.UpdatesWanted = true;

            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnBatchPreflightBegin handler end";
            LogUtility.LogMessage(msg);
        }

        /// <summary>
        /// Preflight handler for BatchPreflightSample event.
        /// </summary>
        private void m_Device_OnBatchPreflightSample(SamplePreflightEventArgs args)
        {
            // Emergency and power-failure runs are skipped. Otherwise the check runs only when the
            // program contains this device's Inject step, the sample is not a Blank or the step's
            // Blank parameter is 1, and the volume is not taken from the method.
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnBatchPreflightSample handler begin";
            LogUtility.LogMessage(msg);

            if (args.SamplePreflight != null && args.SamplePreflight.RunContext != null)
            {
                if (args.SamplePreflight.RunContext.IsEmergency || args.SamplePreflight.RunContext.IsPowerFailure)
                    return;

                //Comand Step in PGMs
                if (HasProgramCommandStep(args.SamplePreflight.RunContext.ProgramSteps))
                {
                    ICommandStep injectionCmd = FindInjectCommandStep(args.SamplePreflight.RunContext);
                    if (injectionCmd != null)
                    {
                        if (CheckBlankInjectParameterInPgm(injectionCmd) || args.SamplePreflight.SampleType != SampleType.Blank)
                        {
                            if (!m_TriPlusIIConfigurationData.IsExtractInjectionVolumeFromMethod)
                            {
                                CheckSequenceInjVolPrecision(args.SamplePreflight.RunContext, args.SamplePreflight.InjectVolume);
                            }
                        }
                    }
                }
            }

            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnBatchPreflightSample handler end";
            LogUtility.LogMessage(msg);

        }


        /// <summary>
        /// Preflight handler for BatchStandAloneRunBegin event.
        /// </summary>
        private void m_Device_OnBatchPreflightStandAloneProgram(BatchEntryPreflightEventArgs args)
        {
        }

        /// <summary>
        /// Preflight handler for BatchEmergencyProgram event.
        /// </summary>
        private void m_Device_OnBatchPreflightEmergencyProgram(BatchEntryPreflightEventArgs args)
        {
        }

        /// <summary>
        /// Preflight handler for BatchPowerFailureProgram event.
        /// </summary>
        private void m_Device_OnBatchPreflightPowerFailureProgram(BatchEntryPreflightEventArgs args)
        {
        }

        /// <summary>
        /// Preflight handler for BatchPreflightEnd event.
        /// </summary>
        private void m_Device_OnBatchPreflightEnd(BatchPreflightEventArgs args)
        {
            // Looks for at least one entry with a pre-execution check whose program contains this
            // device's Inject step and which is not a skipped blank. Entries that are not samples
            // count as well. If one is found, the lock state is checked once for the whole batch.
            string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnBatchPreflightEnd handler begin";
            LogUtility.LogMessage(msg);

            bool execFound = false;
            foreach (IBatchEntryPreflight e in args.BatchPreflight.Entries)
            {
                if(e != null && e.RunContext != null)
                    if (e.RunContext.IsPreExecCheck && HasProgramCommandStep(e.RunContext.ProgramSteps))
                    {
                        ICommandStep injectionCmd = FindInjectCommandStep(e.RunContext);
                        ISamplePreflight sample = e as ISamplePreflight;
                        if (injectionCmd != null && (CheckBlankInjectParameterInPgm(injectionCmd) || sample == null || sample.SampleType != SampleType.Blank))
                        {
                            execFound = true;
                        }
                    }
            }
            if (execFound)
            {
                CheckLockOperation();
            }

            msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler - m_Device_OnBatchPreflightEnd handler end";
            LogUtility.LogMessage(msg);
        }


        #endregion



        /// <summary>
        /// Copy injection volume from specified runcontext (for method prep).
        /// </summary>
        private double? GetInjectVolumeFromPgm(IRunContext rc)
        {
            // Returns null when the run context or the inject handler is missing.
            if (rc == null || m_InjectHandler == null) return null;
            double? volume;
            int? position;

            //First, in-built parameters
            if (GetInjectParameters(this.m_InjectHandler.InjectCommand, rc, out position, out volume))
            {
                if (volume != null)
                    return volume;
            }

            //Second, PropertyAssignments
            double?[] results;
            if (GetNumericParametersFromPgm<IDoubleProperty>(m_InjectHandler.VolumeProperty, rc, out results))
            {
                // The last assignment in program order wins. Example: assignments of 5 and then 7
                // µL give 7.
                return results[results.Length - 1];
            }

            return null;
        }




        /// <summary>
        /// Copy injection position from specified runcontext (for method prep).
        /// </summary>
        private int? GetInjectPositionFromPgm(IRunContext rc)
        {
            if (rc == null || m_InjectHandler == null) return null;

            double? volume;
            int? position;

            //First, in-built parameters
            if (GetInjectParameters(this.m_InjectHandler.InjectCommand, rc, out position, out volume))
            {
                if (position != null)
                    return position;
            }

            //Second, PropertyAssignments
            double?[] results;
            if (GetNumericParametersFromPgm<IIntProperty>(m_InjectHandler.PositionProperty, rc, out results))
            {
                // The stored double is cast to int?, so an assignment of 3 comes back as 3.
                return (int?)results[results.Length - 1];
            }

            return null;
        }

        /// <summary>
        /// Extracts volume and position parameter from the built-in InjectCmd injection parameters
        /// </summary>
        /// <param name="injectCmd"></param>
        /// <param name="rc"></param>
        /// <param name="position"></param>
        /// <param name="volume"></param>
        /// <returns></returns>
        private bool GetInjectParameters(ICommand injectCmd, IRunContext rc, out int? position, out double? volume)
        {
            // Both outputs start at -1; they become null only when the parameter exists but has no
            // value of the expected type, and stay -1 when the parameter is missing.
            position = -1;
            volume = -1;

            if (injectCmd == null || rc == null || rc.ProgramSteps == null) return false;

            // Only the first step that uses this Inject command is read, and true is returned even
            // if neither parameter is found; false means no such step.
            foreach (var s in rc.ProgramSteps)
            {
                ICommandStep cs = s as ICommandStep;
                if (cs != null && cs.Command == injectCmd)
                {

                    IParameter par = cs.Command.FindParameter("Position");
                    if (par != null)
                    {
                        IIntParameterValue parVal = cs.ParameterValue(par) as IIntParameterValue;
                        if (parVal != null)
                        {
                            position = parVal.Value;
                        }
                        else
                        {
                            position = null;
                        }
                    }

                    par = cs.Command.FindParameter("Volume");
                    if (par != null)
                    {
                        IDoubleParameterValue parVal = cs.ParameterValue(par) as IDoubleParameterValue;
                        if (parVal != null)
                        {
                            volume = parVal.Value;
                        }
                        else
                        {
                            volume = null;
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Extracts all values of the given property from the input file commands.
        /// Returns true if at least one value was found.
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="rc"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private bool GetNumericParametersFromPgm<T>(T prop, IRunContext rc, out double?[] results) where T : class, IProperty
        {
            // results stays null when the program has no steps, and is an empty array when steps
            // exist but none assign the property; the return value is true only when at least one
            // value was collected.
            results = null;

            if (rc == null || prop == null) return false;

            List<double?> retval = new List<double?>();

            if (rc.ProgramSteps != null && rc.ProgramSteps.Count > 0)
            {
                foreach (IProgramStep s in rc.ProgramSteps)
                {
                    IPropertyAssignmentStep pasgn = s as IPropertyAssignmentStep;
                    if (pasgn == null ||
                       pasgn.Property == null ||
                       pasgn.Value == null) continue;

                    // The cast gives null for properties of another type, and the reference
                    // comparison then matches only the exact property object passed in.
                    T p = pasgn.Property as T;

                    if (p == prop)
                    {
                        // Both double and integer assignments are collected as double?, so one
                        // method serves the volume and the position property.
                        if (pasgn.Value is IDoublePropertyValue)
                        {
                            var val = pasgn.Value as IDoublePropertyValue;
                            if (val != null) retval.Add(val.Value);
                        }
                        else if (pasgn.Value is IIntPropertyValue)
                        {
                            var val = pasgn.Value as IIntPropertyValue;
                            if (val != null) retval.Add(val.Value);
                        }
                    }

                }

                results = retval.ToArray();
            }

            return retval.Count() > 0;
        }

        /// <summary>
        /// Preflight handler for LogAuditMessageForMethod event.
        /// </summary>
        private void LogAuditMessageForMethod(byte[] dataBlob)
        {
            // Writes a heading, then one audit line per object and one indented "name = value"
            // line per property, using the formatted values built from the method's audit data.
            if (dataBlob != null)
            {
                DumpAuditMessage(AuditLevel.Normal, Properties.Resources.Msg_MethodParameters);
                // We can print a nicer output using CmFormattedDataValue
                LcTriPlusII2017MethodData lcTriPlusII2017Method = MethodUtility.Deserialize<LcTriPlusII2017MethodData>(dataBlob);
                var valuesToList = lcTriPlusII2017Method.GetAuditDataInfos();
                CmFormattedDataValue formattedDataValue = Common.CmDDKUtilities.ConvertToCmFormattedDataValue(valuesToList);
                foreach (ObjectValue objectValue in formattedDataValue.ObjectList)
                {
                    DumpAuditMessage(AuditLevel.Normal, objectValue.DisplayName.Value);
                    foreach (PropertyValue propertyValue in objectValue.PropertyList)
                    {
                        DumpAuditMessage(AuditLevel.Normal, "\t" + propertyValue.DisplayName.Value + " = " + propertyValue.Value.Value);
                    }
                }
            }

        }

        /// <summary>
        /// Preflight handler for Import Methods.
        /// </summary>
        private void ImportMethods(IRunContext runContext)
        {
            // Passes the ExportedMethods XML stored in the method blob to the service; nothing
            // happens when the run context has no blob.
            byte[] dataBlob = GetDataBlob(runContext);
            if (dataBlob != null)
            {
                
                var methodData = MethodUtility.Deserialize<LcTriPlusII2017MethodData>(dataBlob);
                string xml = methodData.ExportedMethods;
                this.m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.ImportMethods(xml);
            }
        }

        /// <summary>
        /// Preflight handler for Validate Method.
        /// </summary>
        private void ValidateMethod(IRunContext runContext)
            {
            byte[] dataBlob = GetDataBlob(runContext);
            if (dataBlob != null)
            {
                var methodData = MethodUtility.Deserialize<LcTriPlusII2017MethodData>(dataBlob);
                IDictionary<string, DataValue> methodParameterValues = methodData.GetMethodParameters();

                // With barcode reading on, the tool parameter is first validated for
                // CmdReadBarcode; an error there is audited and the method itself is not
                // validated. A method without a tool key throws, which is then logged by the
                // preflight-end handler.
                if (m_TriPlusIIConfigurationData.IsReadBarcode)
                {
                    // check first barcode  parameter
                    IDictionary<string, DataValue> parameterValues = new Dictionary<string, DataValue>();
                    parameterValues.Add("tool", methodParameterValues["tool"]);
                    string error = this.m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.ValidateMethodForRun("CmdReadBarcode", parameterValues, null);
                    if (!String.IsNullOrEmpty(error))
                    {
                        this.m_Device.AuditMessage(AuditLevel.Error, error);
                        this.m_Device.AuditMessage(AuditLevel.Temp, Properties.Resources.Msg_CheckTroubleshootingForMoreInfo);
                        return;
                    }
                }
                // The method name comes from the working mode of the method data, and all method
                // parameters are validated with it; a non-empty result is audited as an Error plus
                // a hint to check troubleshooting.
                string mError = this.m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.ValidateMethodForRun(methodData.GetMethodNameFromWorkingMode(), methodParameterValues, null);
                if (!String.IsNullOrEmpty(mError))
                {
                    this.m_Device.AuditMessage(AuditLevel.Error, mError);
                    this.m_Device.AuditMessage(AuditLevel.Temp, Properties.Resources.Msg_CheckTroubleshootingForMoreInfo);
                }
            }
        }

        private void CheckLockOperation()
        {
            // A false result from the proxy is reported as an Error audit during batch preflight
            // end.
            bool result = m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.CheckLockOperation();
            if (!result)
            {
                m_Device.AuditMessage(AuditLevel.Error, Properties.Resources.ERR_LockOperation);
            }
        }


        /// <summary>
        /// Get the unparsed data-blob out of IRunContext
        /// </summary>
        /// <param name="runContext"></param>
        /// <returns></returns>
        private byte[] GetDataBlob(IRunContext runContext)
        {
            byte[] dataBlob = null;
            if (runContext != null)
            {
                // Find Blob data
                if (runContext.BlobData != null)
                {
                    // Every blob is cast to BlobFE and compared by key; when several blobs share
                    // the key, the last one is returned. Null is returned when the context, its
                    // blobs or a matching key are missing.
                    foreach (Dionex.Chromeleon.DDK.Implementation.BlobFE blob in runContext.BlobData)
                    {
                        if (blob.Key() == @"TriPlusII.Common.DataObjects2017.LcTriPlusII2017MethodData") //This key is here when Parameter values have been changed after a method has been loaded.
                        {
                            dataBlob = blob.Data();
                        }
                    }
                }
            }
            return dataBlob;
        }

        /// <summary>
        /// Preflight handler for SemanticCheck.
        /// </summary>
        private void ExecuteSemanticChecks(ref PreflightEventArgs args)
        {
            // Walks the program steps once in order. injectCommandPassed marks that this device's
            // Inject step has been seen, so later steps can be judged by whether they come after
            // the injection.
            if (args == null)
                return;

            if (args.RunContext == null)
                return;

            bool injectCommandPassed = false;
            ICommandStep injectCommandStep = null;

            // We search the tree
            if (args.RunContext.ProgramSteps != null)
            {
                foreach (IProgramStep ps in args.RunContext.ProgramSteps)
                {
                    ICommandStep cs = ps as ICommandStep;
                    if (cs != null)
                    {
                        //Validate the Injection GUID matches this inst
                        if (BelongsInjectCmdtoInjector(cs))
                        {
                            // Only the first Inject step is checked for manual mode and retention
                            // time; any further Inject step gets a multiple-assignment warning.
                            if (!injectCommandPassed)
                            {
                                injectCommandStep = cs;
                                injectCommandPassed = true;

                                // Manual runs stop the walk here after one warning, so no later
                                // steps are checked.
                                if (args.RunContext.IsManual)
                                {
                                    DumpAuditMessage(AuditLevel.Warning, string.Format(Properties.Resources.ERR_ManualModeNotAllowed,
                                        cs.Command.Owner.Name, cs.Command.Name));

                                    return;

                                }
                                else if (cs.Retention.Minutes != 0.0)
                                    DumpAuditMessage(AuditLevel.Warning, Properties.Resources.ERR_InjectRetentionTime);

                            }
                            else
                            {
                                DumpAuditMessage(AuditLevel.Warning, string.Format(Properties.Resources.ERR_MultipleAssignedCommandInPreflight,
                                    cs.Command.Owner.Name, cs.Command.Name));
                            }


                            if (args.RunContext.IsManual)
                            {
                                DumpAuditMessage(AuditLevel.Warning, string.Format(Properties.Resources.ERR_ManualModeNotAllowed,
                                    cs.Command.Owner.Name, cs.Command.Name));
                                return;
                            }
                        }
                    }

                    IPropertyAssignmentStep pas = ps as IPropertyAssignmentStep;
                    if (pas != null && pas.Property != null)
                    {
                        // Setting the position or the volume after the Inject step is reported,
                        // since those values are read when the injection is made; assignments
                        // before it are accepted.
                        if (pas.Property is IIntProperty && pas.Property as IIntProperty == m_InjectHandler.PositionProperty)
                        {
                            if (injectCommandPassed)
                            {
                                DumpAuditMessage(AuditLevel.Warning, Properties.Resources.ERR_PosAfterInject);
                            }
                        }
                        else if (pas.Property is IDoubleProperty && pas.Property as IDoubleProperty == m_InjectHandler.VolumeProperty)
                        {
                            if (injectCommandPassed)
                            {
                                DumpAuditMessage(AuditLevel.Warning, Properties.Resources.ERR_VolumeAfterInject);
                            }
                        }
                    }

                    IBroadcastStep bs = ps as IBroadcastStep;
                    if (bs != null)
                    {
                        CheckBroadcasts(injectCommandPassed, bs);
                    }
                }
            }
        }

        /// <summary>
        /// Preflight handler for SemanticCheck.
        /// </summary>
        private void CheckBroadcasts(bool injectCommandPassed, IBroadcastStep broadcast)
        {

            // Only Start, End and SampleDone broadcasts are reported, and only after the Inject
            // step has been seen; all other broadcasts and any broadcast before the injection
            // pass.
            if (broadcast.Broadcast == Broadcast.Start && injectCommandPassed)
            {
                DumpAuditMessage(AuditLevel.Warning, string.Format(Properties.Resources.ERR_BroadcastAfterInjectNotAllowed,
                    broadcast.Broadcast));
            }
            else if (broadcast.Broadcast == Broadcast.End && injectCommandPassed)
            {
                DumpAuditMessage(AuditLevel.Warning, string.Format(Properties.Resources.ERR_BroadcastAfterInjectNotAllowed,
                    broadcast.Broadcast));
            }
            else if (broadcast.Broadcast == Broadcast.SampleDone && injectCommandPassed)
            {
                DumpAuditMessage(AuditLevel.Warning, string.Format(Properties.Resources.ERR_BroadcastAfterInjectNotAllowed,
                    broadcast.Broadcast));
            }
        }


        /// <summary>
        /// Returns the command step that contains the Inject command in the given runcontext.
        /// </summary>
        /// <param name="runContext"></param>
        /// <returns></returns>
        private ICommandStep FindInjectCommandStep(IRunContext runContext)
        {
            // Returns the first step that uses this device's Inject command, or null when there is
            // none or the context is null.
            if (runContext == null) return null;

            ICommandStep retval = null;

            if (runContext.ProgramSteps != null)
            {
                // find all commands within the specified run context.
                // Use only the ones that belong to PAL autosampler
                foreach (IProgramStep ps in runContext.ProgramSteps)
                {
                    ICommandStep cs = ps as ICommandStep;

                    if (cs != null && BelongsInjectCmdtoInjector(cs))
                    {
                        retval = cs;
                        break;
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Validate Inject GUID belongs to Injector
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        internal bool BelongsInjectCmdtoInjector(ICommandStep cmd)
        {
            // Compares the command by reference with the handler's Inject command; returns false
            // when either side is missing.
            if (cmd == null || m_InjectHandler == null) return false;

            return this.m_InjectHandler.InjectCommand == cmd.Command;
        }


        /// <summary>
        /// Checks to see if Blank is selected in the Inject CMD
        /// </summary>
        /// <param name="command"></param>
        private bool CheckBlankInjectParameterInPgm(ICommandStep command)
        {
            // Returns true only when the step uses this Inject command and its Blank parameter
            // holds the integer 1; a missing value or any other number returns false.
            if (command != null)
            {
                if (command.Command == m_InjectHandler.InjectCommand)
                {
                    IParameter par = command.Command.FindParameter("Blank");
                    IIntParameterValue parVal = command.ParameterValue(par) as IIntParameterValue;
                    if (parVal != null)
                    {
                        if (parVal.Value.HasValue)
                        {
                            if (parVal.Value.Value == 1)
                                return true;
                        }
                    }
                }
            }
            return false;

        }


        /// <summary>
        /// Adds up the vial counts of the trays in service order and returns the vial type name of
        /// the first tray at which the running total reaches the position. Example: VT54 then R60
        /// with position 70 gives totals 54 and 114, so the second tray is chosen. Unknown tray
        /// types add 0, and if no tray reaches the position usedVialType is left unchanged.
        /// </summary>
        private void GetVialType(int position, ref string usedVialType)
        {
            // based on position find out the position in the Pal Table
            // first count all the positions
            int totalPositions = 0;
            // loop through all cabinets
            foreach (string containerName in m_VirtualInstrumentManager.VirInstService.GetTrayContainerNames())
            {
                // get the tray list for the container
                IEnumerable<ITray> trayList = m_VirtualInstrumentManager.VirInstService.GetTraysForContainerName(containerName);
                // loop through all trayholder

                foreach (ITray module in trayList)
                {
                    string trayType = (string)module.Parameters["TrayType"];

                    if (trayType.Equals("VT54"))
                    {
                        totalPositions = totalPositions + 54;
                    }
                    else if (trayType.Equals("R60"))
                    {
                        totalPositions = totalPositions + 60;
                    }
                    else if (trayType.Equals("R32 LiqCooled"))
                    {
                        totalPositions = totalPositions + 32;
                    }
                    else if (trayType.Equals("MTP96ITSP") || trayType.Equals("DWP96") || trayType.Equals("DWP96ITSP") || trayType.Equals("ITSP96") || trayType.Equals("MTP96"))
                    {
                        totalPositions = totalPositions + 96;
                    }
                    else if (trayType.Equals("VT15"))
                    {
                        totalPositions = totalPositions + 15;
                    }
                    else if (trayType.Equals("VT12"))
                    {
                        totalPositions = totalPositions + 12;
                    }
                    else if (trayType.Equals("VT70"))
                    {
                        totalPositions = totalPositions + 70;
                    }
                    else if (trayType.Equals("MTP384"))
                    {
                        totalPositions = totalPositions + 384;
                    }
                    if (totalPositions >= position)
                    {
                        usedVialType = (string)module.Parameters["TrayVialTypeName"];
                        return;

                    }
                }
            }
        }

        /// <summary>
        /// Builds the offline name list of 1 × 3 × 54 = 162 positions numbered from 1. The row loop
        /// is the innermost, so slot 1 covers numbers 1 to 54 and row 1 of slot 2 gets 55.
        /// </summary>
        private void UpdatePositionPropertyWithoutConnectionToPal3(ITypeInt position)
        {
            const int NR_OD_TRAYS = 1;
            const int NR_PORITIONS_PER_TRAY = 3;
            const int NR_ROWS_PER_TRAY = 54;
            int ixPosition = 1;
            
            
            for (int iTray=0; iTray< NR_OD_TRAYS; iTray ++)
            {
                
                for (int iPositionNr = 0; iPositionNr < NR_PORITIONS_PER_TRAY; iPositionNr++)
                {

                    for (int iRow = 0; iRow < NR_ROWS_PER_TRAY; iRow++)
                    {

                        int trayNo = iTray + 1;
                        int positionNr = iPositionNr + 1;
                        int rowNo = iRow + 1;

                        string named = TrayLocationHelper.GetVialLocation( string.Format("Trayholder {0}", trayNo), string.Format("Slot {0}",positionNr), $"{rowNo}");
                        position.AddNamedValue(named, ixPosition++);
                    }
                }

            }
        }


        /// <summary>
        /// Builds a new position type from the connected trays and installs it, together with a new
        /// volume type of the same range, on the inject handler.
        /// </summary>
        private void UpdatePositionPropertyWithCurrentConfigurationOfPal3()
        {
            ITypeDouble volume = m_DDK.CreateDouble(minVol, maxVol, 2);
            volume.Unit = "µL";
            m_positionWithCurrentConfigurationOfPal3 = m_DDK.CreateInt(m_ConfigurationSettingsValue.MinVial, m_ConfigurationSettingsValue.MaxVial);

            var names = m_positionWithCurrentConfigurationOfPal3.NamedValues.ToList();

            var containerNames = m_VirtualInstrumentManager.VirInstService.GetTrayContainerNames().ToList();
            // loop through all cabinets
            foreach (string containerName in m_VirtualInstrumentManager.VirInstService.GetTrayContainerNames())
            {
                // get the tray list for the container
                var trayList = m_VirtualInstrumentManager.VirInstService.GetTraysForContainerName(containerName).ToList();
                // loop through all trayholder

                foreach (ITray module in trayList)

                {
                    // Each tray contributes Count names from the container, slot name and numbers
                    // 1 to Count. A new name gets the current number of named values plus one, and
                    // names that already exist are skipped. Example: an empty type and a tray with
                    // Count 3 give 1, 2 and 3, and the next tray starts at 4.
                    int count = (int)module.Parameters["Count"];
                    for (int n = 0; n < count; n++)
                    {
                        var idx = module.Parameters["SlotIndex"];
                        var nm = module.Parameters["SlotName"];
                        string named = TrayLocationHelper.GetVialLocation(containerName, nm.ToString(), (n + 1).ToString());
                        int ix = m_positionWithCurrentConfigurationOfPal3.NamedValues.Count;

                        var vialFound = m_positionWithCurrentConfigurationOfPal3.NamedValues.Where(it => it.Name == named).ToList();

                        if (vialFound.Count == 0)
                        {
                            m_positionWithCurrentConfigurationOfPal3.AddNamedValue(named, ix + 1);
                        }
                        
                    }
                }
            }

            m_InjectHandler.UpdateDataTypes(volume, m_positionWithCurrentConfigurationOfPal3);
        }



        /// <summary>
        /// Writes a layout string with one rectangle per container and, inside it, one entry per
        /// tray; known tray types get their own template and other types a generic one. Every
        /// number is formatted with the invariant culture so decimals use a dot.
        /// </summary>
        private void UpdateTrayDescriptionWithCurrentConfigurationOfPal3()
        {
            var culture = CultureInfo.InvariantCulture;
            StringBuilder sb = new StringBuilder();
            int trayGlobalCount = 0;
            int tubeCountTotal = 0;
            // we create a pretty picture here
            // rectangle: id, x, y ,dx, dy
            // tray: containerName, { tray-description }
            // tray-description: id, x, y, dx, dy,  tubes { form { tube}, rect {tube-grid} }
            // tube : form { elli, diameterX, diameterY }

            // some useful values
            double trayWidth = 13.0;
            double tubeSpacing = 8.0;
            double spacing = 0.5;
            // With a spacing of 0.5 and tube spacing of 8, the tray height is 3 × 8 + 2 × 0.5 =
            // 25.
            double trayHeight = 3 * tubeSpacing + 2 * spacing;
            try
            {
                // loop through all cabinets
                var containerNames = m_VirtualInstrumentManager.VirInstService.GetTrayContainerNames().ToList();
                foreach (string containerName in m_VirtualInstrumentManager.VirInstService.GetTrayContainerNames())
                {
                    trayGlobalCount++;
                    // Containers are placed side by side, offset by 13 + 4 × 0.5 = 15 each.
                    // Example: the second container starts at x = 15 and its rectangle reaches x =
                    // 13 + 1 + 15 = 29.
                    sb.AppendFormat(culture, "tray{{\"{0}\";fillcol{{1.0;1.0;1.0}};form{{rect;{1};{2};{3};{4}}}}};", containerName, (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), 0, trayWidth + (2 * spacing) + (trayGlobalCount-1)*(trayWidth+(4*spacing)), trayHeight + (2 * spacing));

                    // get the tray list for the container
                    var trayList = m_VirtualInstrumentManager.VirInstService.GetTraysForContainerName(containerName).ToList();
                    // loop through all trayholder

                    foreach (ITray module in trayList)
                    {
                        string frm = "";
                        string trayText = "";
                        object trayType = null;
                        try
                        {
                            int count = (int)module.Parameters["Count"];
                            var idx = module.Parameters["SlotIndex"];
                            var nm = module.Parameters["SlotName"];
                            trayType = module.Parameters["TrayType"];
                            string trayTypeStr = trayType as String;
                            var mName = module.Parameters["Name"];
                            var trayVialTypeName = module.Parameters["TrayVialTypeName"];


                            var nmSplited = containerName.Split(new char[] { ' ' });
                            var ixRow = nmSplited.Last();
                            string namedPrefix = TrayLocationHelper.GetVialLocationPrefix2(containerName, nm.ToString());

                            if (trayTypeStr.StartsWith("VT54"))
                            {
                                frm = "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;1.0;1.0}};rect{{9;6;{7};{8};1.375;1.2;enum{{SawH;{9}}};name{{SawH;\"{10}%p%\";1}}}};}}}};";
                                // Trays stack vertically by their SlotIndex, 8.5 apart; for
                                // example SlotIndex 2 starts at y = 0.5 + 8.5 = 9. The numbering
                                // of the tubes continues from tubeCountTotal + 1 across all trays.
                                trayText = string.Format(culture, frm, trayType, containerName, idx, spacing + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    spacing + trayWidth + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + tubeSpacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    1 + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), 1 + ((int)idx - 1) * (tubeSpacing + spacing), tubeCountTotal + 1, namedPrefix);
                                sb.Append(trayText);
                            }
                            else if (trayTypeStr.StartsWith("R60"))
                            {
                                frm = "tray{{\"{0} {1}\";form{{rect;{2};{3};{4};{5}}};tubes{{form{{elli;2.0;2.0}};rect{{dtov;6;10;{6};1.0;2.0;2.3;enum{{SawV;{7}}};name{{SawH;\"{8}%p%\";1}}}};}}}};";
                                trayText = string.Format(culture, frm, trayType, containerName, spacing + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing,
                                    spacing + trayWidth + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + trayHeight,
                                    1 + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), tubeCountTotal + 1, namedPrefix);
                                sb.Append(trayText);

                            }
                            else if (trayTypeStr.StartsWith("R32 LiqCooled"))
                            {

                                frm = "tray{{\"{0} {1}\";form{{rect;{2};{3};{4};{5}}};tubes{{form{{elli;2.0;2.0}};rect{{4;8;{6};1.0;2.3;2.25;enum{{SawV;{7}}};name{{SawH;\"{8}%p%\";1}}}}}}}};";
                                trayText = string.Format(culture, frm, trayType, containerName, spacing*4 + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing,
                                    -2*spacing + trayWidth + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + 0.75*trayHeight,
                                    2.5 + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), tubeCountTotal + 1, namedPrefix);
                                sb.Append(trayText);
                            }
                            else if (trayTypeStr.StartsWith("MTP96ITSP") || trayTypeStr.StartsWith("DWP96ITSP") || trayTypeStr.StartsWith("DWP96") || trayTypeStr.StartsWith("ITSP96") || trayTypeStr.StartsWith("MTP96"))
                            {
                                frm = "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;0.75;0.75}};rect{{12;8;{7};{8};1.025;0.9;enum{{SawH;{9}}};name{{SawH;\"{10}%p%\";1}}}};}}}};";
                                trayText = string.Format(culture, frm, trayType, containerName, idx, spacing + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    spacing + trayWidth + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + tubeSpacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    1 + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), 1 + ((int)idx - 1) * (tubeSpacing + spacing), tubeCountTotal + 1, namedPrefix);
                                sb.Append(trayText);
                             }
                            else if (trayTypeStr.StartsWith("VT15"))
                            {
                                frm = "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;2.0;2.0}};rect{{5;3;{7};{8};2.5;2.5;enum{{SawH;{9}}};name{{SawH;\"{10}%p%\";1}} }};}}}};";
                                trayText = string.Format(culture, frm, trayType, containerName, idx, spacing + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    spacing + trayWidth + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + tubeSpacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    1 + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), 1 + ((int)idx - 1) * (tubeSpacing + spacing), tubeCountTotal + 1, namedPrefix);
                                sb.Append(trayText);

                            }
                            else if (trayTypeStr.StartsWith("VT12"))
                            {
                                frm = "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;2.2;2.2}};rect{{4;3;{7};{8};3.2;2.4;enum{{SawH;{9}}};name{{SawH;\"{10}%p%\";1}}}};}}}};";
                                trayText = string.Format(culture, frm, trayType, containerName, idx, spacing + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    spacing + trayWidth + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + tubeSpacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    1 + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), 1 + ((int)idx - 1) * (tubeSpacing + spacing), tubeCountTotal + 1, namedPrefix);
                                sb.Append(trayText);

                            }
                            else if (trayTypeStr.StartsWith("VT70"))
                            {
                                frm = "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;0.8;0.8}};rect{{10;7;{7};{8};1.25;1.025;enum{{SawH;{9}}};name{{SawH;\"{10}%p%\";1}}}}}}}};";
                                trayText = string.Format(culture, frm, trayType, containerName, idx, spacing + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    spacing + trayWidth + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + tubeSpacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    1 + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), 1 + ((int)idx - 1) * (tubeSpacing + spacing), tubeCountTotal + 1, namedPrefix);
                                sb.Append(trayText);

                            }
                            else if (trayTypeStr.StartsWith("MTP384"))
                            {
                                frm = "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;0.4;0.4}};rect{{24;16;{7};{8};0.5;0.4375;enum{{SawH;{9}}}}};name{{SawH;\"{10}%p%\";1}}}}}};";
                                trayText = string.Format(culture, frm, trayType, containerName, idx, spacing + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    spacing + trayWidth + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + tubeSpacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    1 + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), 1 + ((int)idx - 1) * (tubeSpacing + spacing), tubeCountTotal + 1, namedPrefix);
                                sb.Append(trayText);
                            }
                            else
                            {
                                frm = "tray{{\"{0} {1} Tray {2}\";form{{rect;{3};{4};{5};{6}}};tubes{{form{{elli;0;0}};rect{{{7};1;{8};{9};0;0;enum{{SawH;{10}}};;}}}}}};";
                                trayText = string.Format(culture, frm, trayType, containerName, idx, spacing + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    spacing + trayWidth + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), spacing + tubeSpacing + ((int)idx - 1) * (tubeSpacing + spacing),
                                    count, 1 + (trayGlobalCount - 1) * (trayWidth + (4 * spacing)), 1 + ((int)idx - 1) * (tubeSpacing + spacing), tubeCountTotal + 1, namedPrefix);
                                sb.Append(trayText);

                            }
                            // Adds this tray's Count to the running total, so the next tray's
                            // tubes continue the numbering. A tray that throws is logged with its
                            // template and text and is left out of the string.
                            tubeCountTotal += count;
                        }
                        catch (Exception exc)
                        {
                            LogUtility.LogError(exc);
                            LogUtility.LogMessage("sx", Brimerel.TriPlusII.Utilities.LogUtility.Log.MessageType.Error);
                            LogUtility.LogMessage(frm, Brimerel.TriPlusII.Utilities.LogUtility.Log.MessageType.Error);
                            LogUtility.LogMessage("sx2", Brimerel.TriPlusII.Utilities.LogUtility.Log.MessageType.Error);
                            LogUtility.LogMessage(trayText, Brimerel.TriPlusII.Utilities.LogUtility.Log.MessageType.Error);
                            LogUtility.LogMessage("trayType", Brimerel.TriPlusII.Utilities.LogUtility.Log.MessageType.Error);
                            LogUtility.LogMessage(trayType.ToString(), Brimerel.TriPlusII.Utilities.LogUtility.Log.MessageType.Error);

                        }
                    }
                }


                m_TrayDescription = sb.ToString();

                // The property is updated only after the whole string is built; an exception while
                // listing containers is logged and leaves the previous description in place.
                m_TrayDesciptionProperty.Update(m_TrayDescription);
            }
            catch (Exception exc)
            {
                LogUtility.LogError(exc);
            }
        }

        /// <summary>
        /// Check Agitator Vial Type
        /// </summary>
        /// <param name="vialType"></param>
        /// <returns></returns>
        private bool IsVialTypeCompatible(string vialType, ref string agitatorVialType)
        {
            // Returns true unless the agitator exists and its Pos1Config differs from vialType, in
            // which case the agitator value is returned through the reference. No agitator, or an
            // exception, also returns true.
            bool isCompatible = true;
            try
            {
                // based on position find out vialtype in used
                IModule agitatorModule = m_VirtualInstrumentManager.VirInstService.GetAgitatorModule();
                if (agitatorModule != null)
                {
                    // get agitator vial type
                    object o = agitatorModule.Parameters["Pos1Config"];
                    if (!vialType.Equals(o))
                    {
                        isCompatible = false;
                        agitatorVialType = (string)o;
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtility.LogError(exc);
            }
            return isCompatible;
        }


        /// <summary>
        /// Reports the finished sample and then refreshes the tray layout and position names, all
        /// under lock(this) so it does not interleave with the service event handlers.
        /// </summary>
        internal void UpdateStatus(TriPlusIIStatusData status, bool calledDuringDisconnect)
        {
            try
            {
                lock (this)
                {
                    // The sample-done report only happens while an injection is running and the
                    // status says the previous sample is done; the flags are then cleared so one
                    // finished sample is reported once.
                    if (m_IsWaitForDone)
                    {
                        if (status.IsPreviousSampleDone)
                        {
                            m_Device.AuditMessage(AuditLevel.Normal, Properties.Resources.Msg_SampleDone);

                            string vialTypeHint = "";
                            if (status.ErrorMessage != null && status.ErrorMessage.StartsWith("Cannot transport the vial. Vial and destination is incompatible."))
                                vialTypeHint = " Maybe the wrong vial type was used for the selected injection mode.";

                            // Ordinary messages and the barcode are only reported when the run has
                            // no error and the call is not part of a disconnect, while a run error
                            // is audited as an Error even during a disconnect.
                            if (!status.IsHasErrorInSequenceRun && !calledDuringDisconnect)
                            {
                                if (!String.IsNullOrEmpty(status.ErrorMessage))
                                    m_Device.AuditMessage(AuditLevel.Normal, Properties.Resources.Msg_Sampler + status.ErrorMessage + vialTypeHint);

                                if (m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.IsBarcodeAvailable())
                                {
                                    SampleResultInfo sampleInfo = null;
                                    // Asks for the barcode at m_Position and writes an empty
                                    // string when no result is returned.
                                    m_VirtualInstrumentManager.TriPlusIIVirtualInstrumentServiceProxy.GetBarcode2(m_Position, ref sampleInfo);
                                    if (sampleInfo != null)
                                        m_BarCodeProperty.Update(sampleInfo.Data.ToString());
                                    else
                                        m_BarCodeProperty.Update("");

                                    m_BarCodeProperty.LogValue();
                                }
                            }
                            else if (status.IsHasErrorInSequenceRun)
                            {
                                m_Device.AuditMessage(AuditLevel.Error, Properties.Resources.Msg_Sampler + status.ErrorMessage + vialTypeHint);
                            }

                            m_IsWaitForInjectResponse = false;
                            m_IsWaitForDone = false;
                        }
                    }

                    // During a disconnect the tray layout and position types keep their last
                    // values.
                    if (!calledDuringDisconnect)
                    {
                        UpdateTrayDescriptionWithCurrentConfigurationOfPal3();
                        UpdatePositionPropertyWithCurrentConfigurationOfPal3();
                    }
                }
            }
            catch (Exception exc)
            {
                LogUtility.LogError(exc);
            }
        }

        private void VirInstService_SampleInjected(object sender, DataEventArgs args)
        {
            try
            {
                lock (this)
                {
                    // Ignored unless RunInjection has started an injection that has not been
                    // answered yet, so a repeated or late event does not notify the handler twice.
                    // m_IsWaitForDone stays set until UpdateStatus sees the sample done.
                    if (m_IsWaitForInjectResponse)
                    {
                        // tell inst that handler doesn't need to communicate with PAL3 anymore, we are done.
                        m_InjectHandler.NotifyInjectResponse();

                        m_Device.AuditMessage(AuditLevel.Normal, m_prefixForTimingTesting + Properties.Resources.Msg_InjectionDone);
                        m_SampleList.Set_Injected_TimeStamp();

                        m_IsWaitForInjectResponse = false;

                        string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler::VirInstService_SampleInjected";
                        LogUtility.LogMessage(msg);
                    }
                }
            }
            catch (Exception exc)
            {
                Brimerel.TriPlusII.Utilities.LogUtility.LogError(exc);
            }
        }


        private void VirInstService_SampleMethodScriptDone(object sender, SampleEventArgs args)
        {
            try
            {
                lock (this)
                {
                    string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler::VirInstService_SampleMethodScriptDone";
                    LogUtility.LogMessage(msg);

                    m_Device.AuditMessage(AuditLevel.Normal, m_prefixForTimingTesting + Properties.Resources.Msg_SampleDone);


                    // tell inst that our delay has ended
                    m_Device.DelayTermination = false;

                    // update timestamp
                    m_SampleList.Set_MethodScriptDone_TimeStamp(args.SampleIdentifier.NamedPosition);

                    // use timestamps to calcuate when to start prep-ahead.
                    TimeSpan delayUntilNextStart = TimeSpan.MinValue;
                    string errorMsg = string.Empty;
                    // When the sample list returns true, its message is audited and a timer is
                    // started that calls StartPrepAhead after the returned delay; when it returns
                    // false, no prep-ahead is scheduled.
                    if (m_SampleList.GetTimeSpanToStartPrepAhead(m_method, ref delayUntilNextStart, ref errorMsg))
                    {
                        m_Device.AuditMessage(AuditLevel.Normal, m_prefixForTimingTesting + errorMsg);

                        m_SampleList.StartPrepAheadTimer(delayUntilNextStart, new System.Timers.ElapsedEventHandler(this.StartPrepAhead));
                    }
                }
            }
            catch (NamedPositionMismatchException exc)
            {
                string auditMsg = string.Format(Properties.Resources.Msg_ExpectedActualNamedPosition, exc.ExpectedNamedPosition, exc.ActualNamedPosition);
                this.m_Device.AuditMessage(AuditLevel.Error, auditMsg);
            }
            catch (Exception exc)
            {
                Brimerel.TriPlusII.Utilities.LogUtility.LogError(exc);
            }
        }

        /// <summary>
        /// Runs from the timer without lock(this). It moves the preparing position to the one after
        /// the running position and, if that gives a position, lowers the prep-ahead input signal
        /// and starts the injection marked as prep-ahead.
        /// </summary>
        private void StartPrepAhead(object sender, ElapsedEventArgs e)
        {
            string namedPosition = null;
            double volume = Double.MinValue;

            m_SampleList.Set_PreparingPosition_OneAfter_RunningPosition();
            if (m_SampleList.GetPreparingPosition(ref namedPosition, ref volume))
            {
                m_VirtualInstrumentManager.SetPrepPrepAheadInputSignal(false);
                RunInjection(namedPosition, volume, true); // e.g. for standalone use, to prime the system.
            }
        }

        private void VirInstService_SamplerStatusMessage(object sender, DataEventArgs args)
        {
            try
            {
                lock (this)
                {
                    // Status messages from the service are only logged, with a null payload
                    // written as an empty string.
                    string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler::VirInstService_SamplerStatusMessage: " + args.Data?.ToString();
                    LogUtility.LogMessage(msg);
                }
            }
            catch (Exception exc) {
                LogUtility.LogError(exc);
            }
        }

        private void VirInstService_SampleBarcodeRead(object sender, DataEventArgs args)
        {
            try
            {
                lock (this)
                {
                    string msg = "InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler::VirInstService_SampleBarcodeRead:" + args.Data?.ToString();
                    LogUtility.LogMessage(msg);
                    // The payload is cast to string and stored in the BarCode property; a
                    // non-string payload or a missing property ends in the logged exception.
                    m_BarCodeProperty.Update((string)args.Data);
                }
            }
            catch (Exception exc)
            {
                LogUtility.LogError(exc);
            }
        }

        private void VirInstService_SyringeExchanged(object sender, DataEventArgs args)
        {
            try
            {
                lock (this)
                {

                    // The payload is a string array: when the first element is non-empty both
                    // elements go into the message, otherwise only the second is used.
                    string[] syringeID = (string[])args.Data;
                    if (syringeID[0].CompareTo("") != 0)
                    {
                        m_Device.AuditMessage(AuditLevel.Normal, String.Format(Properties.Resources.Msg_SyringeExchangedWithUser, syringeID[0], syringeID[1]));
                    }
                    else
                    {
                        m_Device.AuditMessage(AuditLevel.Normal, String.Format(Properties.Resources.Msg_SyringeExchanged, syringeID[1]));
                    }

                   
                    LogUtility.LogMessage("InstID:" + m_VirtualInstrumentManager.AppEnvironment.InstID + " OneByOneSampler::VirInstService_SyringeExchanged");
                }
            }
            catch (Exception exc)
            {
                LogUtility.LogError(exc);
            }
        }

        internal void DumpAuditMessage(AuditLevel level, string msg)
        {
            // Skips the audit when the device is null, so it can be called before Create.
            if (m_Device != null)
                m_Device.AuditMessage(level, msg);
        }


        /// <summary>
        /// Returns true if the command step list contains at least 1 program step.
        /// </summary>
        /// <param name="pSteps"></param>
        /// <returns></returns>
        private bool HasProgramCommandStep(IProgramSteps pSteps)
        {
            // Returns true at the first command step; property assignments and broadcasts alone
            // give false, as does a null list.
            if (pSteps == null) return false;

            foreach (var s in pSteps)
            {
                ICommandStep cs = s as ICommandStep;
                if (cs != null)
                    return true;
            }

            return false;
        }
    }
}
