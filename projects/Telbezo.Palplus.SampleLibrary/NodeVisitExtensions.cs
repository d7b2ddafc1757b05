namespace Telbezo.Palplus.SampleLibrary
{
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    /// <summary>
    /// Visiting entry points for trees held as <see cref="INode"/> or visited without an argument.
    /// </summary>
    internal static class NodeVisitExtensions
    {
        /// <summary>
        /// Visits the node with a null argument.
        /// </summary>
        public static object Visit(this Node node, IVisitor visitor)
        {
            return node.Visit(visitor, null);
        }

        /// <summary>
        /// Visits a node known only as <see cref="INode"/>: it is taken as <typeparamref name="TNode"/>
        /// and the visitor's result as <typeparamref name="TResult"/>.
        /// </summary>
        public static TResult Visit<TNode, TResult>(this INode node, IVisitor visitor, object argument)
            where TNode : Node
        {
            return (TResult)((TNode)node).Visit(visitor, argument);
        }
    }
}
