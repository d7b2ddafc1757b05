namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using NLog;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.LocalTerminal.UIFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Resources;

    /// <summary>
    /// Screen model of view <b>EnterDateScreenView</b>.
    /// </summary>
    public class EnterDateScreenModel : AbstractStructuredNumberScreenModel
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.EnterDateScreenModel");
        /// <summary>
        /// Initial year, month and day, kept so that SaveDate writes to the machine only when the
        /// date was changed.
        /// </summary>
        private readonly List<int> oldDate;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnterDateScreenModel"/> class.
        /// The method <see cref="AbstractStructuredNumberScreenModel.CheckNumber(int[])"/> is called, which must be overridden by subclasses to call
        /// <see cref="EnterStructuredNumberScreenModel.Finish"/> if self contained validation succeeds.
        /// </summary>
        /// <param name="number">The date digits, stored in an array of 3 integers representing year, month and day of month.</param>
        public EnterDateScreenModel(int[] number)
            : base(number, null, TerminalResources.InfoText_EnterDateScreen, string.Empty)
        {
            // The array must hold exactly year, month and day; any other length throws before the
            // baseline is taken.
            if (number.Length != 3)
            {
                throw new ArgumentOutOfRangeException("number");
            }

            // The baseline is a separate list, not the passed array.
            this.oldDate = new List<int>(number);
        }

        /// <inheritdoc cref="AbstractMessagePreviewScreenModel.StatusText" />
        public override string StatusText
        {
            get
            {
                return TerminalResources.StatusText_EnterDate;
            }
        }

        #region Methods

        /// <summary>
        /// Saves the entered date on the machine if it differs from the initial date, keeping the current time of day.
        /// Shows an error dialog if saving fails. Finishes the screen afterwards.
        /// </summary>
        public void SaveDate()
        {
            // When the date is unchanged nothing is sent, but the screen still finishes.
            if (!this.Number.SequenceEqual(this.oldDate))
            {
                try
                {
                    // The time of day comes from the local clock at save time, with milliseconds
                    // zero. The view limits the day to DaysInMonth, so the constructor receives a
                    // day that exists.
                    this.Controller.MachineServices.MaintenanceService.SetDateTime(new DateTime(
                                                                 Number[0],
                                                                 Number[1],
                                                                 Number[2],
                                                                 DateTime.Now.Hour,
                                                                 DateTime.Now.Minute,
                                                                 DateTime.Now.Second));
                }
                catch (PalOperationFailedException e)
                {
                    // Only PalOperationFailedException is handled here; any other exception
                    // propagates and Finish is not reached.
                    logger.Error(CultureInfo.InvariantCulture, "Error while saving date: " + e.Message);
                    ScreenHelper.ShowErrorDialog(
                        this.Controller.TerminalShell,
                        TerminalResources.DialogTitle_EnterDate,
                        ModelTranslations.FormatMessage(MessagesKeys.MessageSaveFailed, new object[0]));
                }
            }

            // Reached both after a successful save and after a handled failure.
            this.Finish();
        }

        #endregion
    }
}
