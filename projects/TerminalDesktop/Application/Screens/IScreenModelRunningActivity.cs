/*
 * Contract for a screen model that runs activities. It exposes a handler that fits an (object,
 * ActivitiesFinishedEventArgs) event, edit flags, info text, its controller and a client id.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.LocalTerminal.Application.Utilities;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Task;
using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public interface IScreenModelRunningActivity
    {
		void HandleActivityCompleted(object sender, ActivitiesFinishedEventArgs args);
        /// <summary>
        /// CanBeEdited can be set, but IsInEditMode is read-only, so the implementer decides the
        /// edit mode itself.
        /// </summary>
        bool CanBeEdited { get; set; }
        bool IsInEditMode { get; }
        bool IsUtilityActivityRunning { get; }
        string InfoText { get; set; }       
        ControllerBase Controller { get; }
        /// <summary>
        /// The client guid used by the producton job plan
        /// </summary>
        Guid ClientId { get; }

    }
}
