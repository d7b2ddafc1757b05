namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;

    using Telbezo.Palplus.Resources;

    /// <summary>
    /// Screenmodel of view <b>EnterIPaddressScreenView</b>.
    /// </summary>
    public class EnterIPaddressScreenModel : AbstractStructuredNumberScreenModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnterIPaddressScreenModel"/> class.
        /// The method <see cref="AbstractStructuredNumberScreenModel.CheckNumber(int[])"/> is called, which must be overridden by subclasses to call
        /// <see cref="EnterStructuredNumberScreenModel.Finish"/> if self contained validation succeeds.
        /// </summary>
        /// <param name="number">The IP address as an <see cref="T:System.Array"/> of 4 digits.</param>
        /// <param name="context">The context whose method should get called when <see cref="EnterStructuredNumberScreenModel.Finish"/> was called.</param>
        public EnterIPaddressScreenModel(int[] number, object context)
            : base(number, context, TerminalResources.InfoText_EnterIpAddress, string.Empty)
        {
            // Exactly four parts are required. Their values are not range-checked here; the view's
            // controls limit each part to 0–255.
            if (number.Length != 4)
            {
                throw new ArgumentOutOfRangeException("number");
            }
        }
    }
}
