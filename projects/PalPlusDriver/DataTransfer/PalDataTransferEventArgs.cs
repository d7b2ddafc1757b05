using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.DataTransfer;


namespace Telbezo.Palplus.Integration.Driver.DataTransfer
{
    /// <summary>
    /// Contains the event arguments that define a data transfer (upload or download).
    /// </summary>
    /// <typeparam name="T">The type of data being transfered.</typeparam>
    public class PalDataTransferEventArgs<T>: EventArgs
    {
        /// <summary>
        /// Gets or sets the data being transfered.
        /// </summary>
        public T Data { get; set; }
    }
}
