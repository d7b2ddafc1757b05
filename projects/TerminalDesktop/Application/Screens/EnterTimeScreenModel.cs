/*
 * Lets the user edit a time of day as three numbers and, on save, sets the machine clock if the
 * value differs from the starting one. The constructor keeps a copy of the starting values.
 * SaveTime compares the edited Number against that copy, builds a DateTime on today's date and
 * sends it to the maintenance service. A PalOperationFailedException from that path is logged and
 * shown in an error dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using NLog;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class EnterTimeScreenModel : AbstractStructuredNumberScreenModel
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(EnterTimeScreenModel).FullName);

        private readonly List<int> oldTime;

        public EnterTimeScreenModel(int[] number) : base(number, null, TerminalResources.InfoText_EnterTime, string.Empty)
        {
            // Exactly three parts are required, which SaveTime reads as hour, minute and second,
            // for example {14, 30, 0}.
            if (number.Length != 3)
            {
                throw new ArgumentOutOfRangeException("number");
            }
            
            // Copied into a new list so the baseline for the change check keeps the starting
            // values.
            this.oldTime = new List<int>(number);
        }

        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_EnterTime;
            }
        }

        public void SaveTime()
        {
            // SequenceEqual compares element by element, so an unchanged {14, 30, 0} skips the
            // service call entirely.
            if (!this.Number.SequenceEqual(this.oldTime)) // time changed!
            {
                try
                {
                    // The year, month and day come from the current date, so only the time of day
                    // is taken from the edited numbers.
                    DateTime dt = new DateTime(
                        DateTime.Now.Year, 
                        DateTime.Now.Month, 
                        DateTime.Now.Day, 
                        this.Number[0], 
                        this.Number[1], 
                        this.Number[2]);

                    Controller.MachineServices.MaintenanceService.SetDateTime(dt);
                }
                catch (PalOperationFailedException ex)
                {
                    // After logging, the user sees the dialog, and the method still goes on to
                    // finish the screen.
                    logger.Error(CultureInfo.InvariantCulture, "Error while saving time: " + ex.Message);
                    UIFramework.ScreenHelper.ShowErrorDialog(
                        Controller.TerminalShell,
                        TerminalResources.DialogTitle_EnterTime,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed));
                }
            }

            // Reached both when nothing changed and after a handled failure.
            this.Finish();
        }
    }
}
