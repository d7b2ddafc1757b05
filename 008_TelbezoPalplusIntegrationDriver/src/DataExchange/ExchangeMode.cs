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
        Custom = 100
    }
}
