namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System;

    /// <summary>
    /// A node of a parsed script's syntax tree, as seen from outside the library. Disposing a node
    /// releases the nodes it owns.
    /// </summary>
    public interface INode : IDisposable
    {
    }
}
