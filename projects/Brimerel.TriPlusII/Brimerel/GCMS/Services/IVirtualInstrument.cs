/*
 * WCF service contract for a remote instrument. It covers connecting, initializing, disconnecting
 * and status queries, switching the operating mode, locking and unlocking, stopping a run, and
 * asking whether an instrument type has stopped. Connect and Initialize also return text through
 * an out parameter.
 */
using System;
using System.ServiceModel;
using Brimerel.GCMS.Xcalibur;

namespace Brimerel.GCMS.Services
{
  [ServiceContract(Namespace = "Brimerel.GCMS.Services")]
  public interface IVirtualInstrument
  {
    //- VirI -
    [OperationContract()]
    Boolean Connect(out String information);

    [OperationContract()]
    Boolean Disconnect();

    [OperationContract()]
    Boolean Initialize(out String information);

    [OperationContract()]
    VirInstStatus GetStatus();

    //- Instrument control -
    [OperationContract()]
    Boolean ChangeOperatingMode(OperatingMode newMode);

    [OperationContract()]
    Boolean Lock();

    [OperationContract()]
    Boolean Unlock();

    [OperationContract()]
    Boolean StopRun();

    [OperationContract()]
    Boolean InstrumentHasStopped(InstrumentType instType);
  }
}
