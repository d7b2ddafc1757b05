/*
 * Adds a LoweredToMinRetrHeight flag to the workflow base, and the flag's unset value is derived
 * from the active workflow page.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Main
{
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;

    public abstract class TeachingWorkflowBase : ApplicationWorkflowBase
    {
        #region Fields

        private bool? loweredToMinRetrHeight;

        #endregion

        #region Constructors

        protected TeachingWorkflowBase(ControllerBase controller)
            : base(controller)
        {
        }

        #endregion

        protected internal bool LoweredToMinRetrHeight
        {
            get
            {
                // Until first set, this reads false on the first workflow page and true on any
                // later page; once set, the stored value wins and can't be cleared back to unset.
                if (!this.loweredToMinRetrHeight.HasValue)
                {
                    if (this.IsFirstWorkflowPageActive)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                return loweredToMinRetrHeight.Value;
            }
            set { this.loweredToMinRetrHeight = value; }
        }
    }
}
