/*
 * Exposes a disposable syntax tree through its root node.
 */
namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System;

    using Telbezo.Palplus.SampleLibrary.Visitors;

    public interface ISyntaxTree : IDisposable
    {
        INode Root { get; }
    }
}
