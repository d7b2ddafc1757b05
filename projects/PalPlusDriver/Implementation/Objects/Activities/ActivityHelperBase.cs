/*
 * Stores an execution session for derived helper classes and hands it out through a checked
 * property. Lock and Unlock only throw, pointing callers to other locking routes.
 */
using Telbezo.Palplus.Integration.Driver.Direct;
using System;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities
{
  [Obsolete]
  public abstract class ActivityHelperBase
  {
    private readonly IDirectExecutionSession _session;

    /// <summary>
    /// A null session is accepted by the constructor, so the failure comes only here, when a
    /// derived class first reads Session and gets ArgumentNullException.
    /// </summary>
    protected internal IDirectExecutionSession Session
    {
      get
      {
        if (_session != null)
          return _session;

        throw new ArgumentNullException("Session");
      }
    }

    protected ActivityHelperBase(IDirectExecutionSession session)
    {
      _session = session;
    }

    [Obsolete("This method is implemented in IRobotHelper.Activites. Alternatively you can Lock with the DirectService")]
    public virtual bool Lock(PalPlusResourceLockType lockType)
    {
      // Throws on every call, so no lock result is ever returned.
      throw new System.NotImplementedException("This method is implemented in IRobotHelper.Activites. Alternatively you can Lock with the DirectService");

    }

    [Obsolete("This method is implemented in IRobotHelper.Activites. Alternatively you can Unlock with the DirectService")]
    public virtual bool Unlock()
    {
      // Throws in the same way as Lock, whatever lock is held.
      throw new System.NotImplementedException("This method is implemented in IRobotHelper.Activites. Alternatively you can Unlock with the DirectService");
    }
  }
}
