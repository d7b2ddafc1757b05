/*
 * An execution helper whose Lock and Unlock go to the direct execution service rather than to the
 * session passed to the base class.
 */
using Telbezo.Palplus.Integration.Driver.Activities;
using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver.Helper
{
    internal class ActivityExecutionHelperLockable : ActivityExecutionHelper
    {
        private readonly IPalPlusDirectService _directService;

        internal ActivityExecutionHelperLockable( IDirectExecutionSession session, IPalPlusDirectService directService)
            : base(session)
        {
            _directService = directService;
        }

        /// <summary>
        /// Returns the service's result unchanged; Unlock takes no lock type.
        /// </summary>
        public override bool Lock(PalPlusResourceLockType lockType)
        {
            return _directService.Lock(lockType);
        }

        public override bool Unlock()
        {
            return _directService.Unlock();
        }
    }
}
