namespace Telbezo.Palplus.Integration.Driver.DataExchange
{
    /// <summary>
    /// Custom is pinned to 100, leaving room for more standard modes without shifting its value.
    /// </summary>
    public enum ExchangeMode
    {
        None,
        Request,
        RequestDone,
        Result,
        Update,
        Post,
        /// <summary>
        /// A package freshly built by an export.
        /// </summary>
        Create,
        ResultRequest = Request,
        ResultExchange = Result,
        Custom = 100
    }
}
