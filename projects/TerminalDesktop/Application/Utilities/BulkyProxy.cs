/*
 * Base for proxies whose ReloadInternal is throttled: Reload runs it only when IsDirty is true,
 * then stamps the current UTC time.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
	public abstract class BulkyProxy
	{
		protected BulkyProxy()
		{
		}

        #region Rate-limited reload

	    private DateTime lastUpdateUtc = DateTime.MinValue;
	    private const double MAX_UPDATE_RATE = 0.2; //[1/s]

	    public bool IsDirty
	    {
	        protected get
	        {
	            TimeSpan updateDelay = DateTime.UtcNow - lastUpdateUtc;
	            // The proxy counts as dirty once more than 1/0.2 = 5 seconds have passed, or if
	            // the clock has gone backwards; starting from MinValue makes the first Reload
	            // always run.
	            return updateDelay.TotalSeconds < 0 ||
                       updateDelay.TotalSeconds > 1.0/MAX_UPDATE_RATE;
	        }
	        set
	        {
	            // Setting false has no effect; setting true forces the next Reload to run.
	            if (value)
	            {
	                lastUpdateUtc = DateTime.MinValue;
	            }
	        }
	    }

	    public virtual bool IsConcerned(Guid objectId)
	    {
	        return false;
	    }

	    protected abstract void ReloadInternal();

	    public virtual void Reload()
	    {
	        if (IsDirty)
	        {
	            ReloadInternal();
	            lastUpdateUtc = DateTime.UtcNow;
	        }
	    }

	    #endregion

	}
}
