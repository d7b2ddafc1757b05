/*
 * Event arguments that carry the activity data sequence passed to the constructor; the reference
 * is stored with no null check and cannot be replaced afterwards.
 */
using System;
using System.Collections.Generic;

using Telbezo.Palplus.PalPlusApi;

using Telbezo.Palplus.LocalTerminal.Application.Screens;

namespace Telbezo.Palplus.LocalTerminal.Application.Utilities
{
    public class ActivitiesFinishedEventArgs : EventArgs
    {
        #region Properties

        public IEnumerable<IActivityData> ActivitiesData { get; private set; }

        #endregion

        #region Constructor(s)

        public ActivitiesFinishedEventArgs(IEnumerable<IActivityData> activitiesData)
        {
            ActivitiesData = activitiesData;
        }

        #endregion
    }
}
