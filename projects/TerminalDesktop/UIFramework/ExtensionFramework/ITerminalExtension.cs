namespace Telbezo.Palplus.LocalTerminal.UIFramework.ExtensionFramework
{
    /// <summary>
    /// Marks an extension of the local terminal that an <see cref="ITerminalExtensionProvider"/>
    /// supplies; the kinds of extensions derive from it.
    /// </summary>
    public interface ITerminalExtension
    {
    }
}
