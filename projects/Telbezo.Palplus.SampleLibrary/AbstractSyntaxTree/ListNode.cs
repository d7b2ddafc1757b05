namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    using System.Collections.Generic;
    using System.Text;
    using Helper;
    using Visitors;

    /// <summary>
    /// Defines the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.ListNode" /> node of the
    /// abstract syntax tree used to represent a context free list of
    /// declarations.
    /// <para>States that this node will contain values about the array like
    /// list contained in the root node of the abstract syntax tree.</para>
    /// <para>The <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.ListNode" /> element is sequence of
    /// elements, which are not separated by any delimiter.</para>
    /// </summary>
    /// <typeparam name="T">The actual element type.</typeparam>
    internal class ListNode<T> : Node where T : Node
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.ListNode{T}" />
        /// class.
        /// </summary>
        /// <remarks>This method is provided to construct a list node from a
        ///     parser.</remarks>
        /// <param name="list">The actual list.</param>
        public ListNode(List<T> list) : base(list.Count == 0 ? null : list[0].Bounds)
        {
            // An empty list gets null bounds, because there is no first element to locate it by;
            // otherwise the list starts at its first element.
            this.List = list;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.ListNode{T}" />
        /// class.
        /// </summary>
        /// <remarks>This method is provided to construct an empty list node.</remarks>
        public ListNode() : base(null)
        {
            // Starts with null bounds; the first Add replaces them with the bounds of that
            // element.
            this.List = new List<T>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="F:Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.ListNode{T}" />
        /// class.
        /// </summary>
        /// <remarks>This method is provided for testing purposes.</remarks>
        /// <param name="declaration">A declaration.</param>
        public ListNode(T declaration) : base(declaration.Bounds)
        {
            this.List = new List<T> { declaration };
        }

        /// <summary>
        /// Gets the actual list of declarations.
        /// </summary>
        /// <value>The list of declarations.</value>
        public List<T> List { get; private set; }

        /// <summary>
        /// Adds the specified declaration. Also expands the bounds of the list.
        /// </summary>
        /// <param name="element">A new declaration element.</param>
        public void Add(T element)
        {
            this.List.Add(element);
            // The first element sets the bounds outright because there are no earlier bounds to
            // merge with; later elements widen the span to cover them.
            this.Bounds = this.List.Count == 1 ? element.Bounds : new SourceBounds(this.Bounds, element.Bounds);
        }

        /// <summary>
        /// Visits the specified visitor with an optional argument.
        /// </summary>
        /// <param name="visitor">The visitor implementation.</param>
        /// <param name="argument">An optional user-defined argument.</param>
        /// <returns>A user-defined result value.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitListNode(this, argument);
        }

        /// <summary>
        /// Creates a new list with an optional element or list.
        /// </summary>
        /// <param name="optionalElementOrList">Optional element or list.</param>
        /// <returns>The new list element (storage wrapped).</returns>
        public static ListNode<T> CreateList(Node optionalElementOrList)
        {
            ListNode<T> listNode;
            // Null yields an empty list rather than null, so callers can iterate the result
            // without checking.
            if (optionalElementOrList == null)
            {
                listNode = new ListNode<T>();
            }
            else if (optionalElementOrList is T)
            {
                listNode = new ListNode<T>();
                listNode.Add((T)optionalElementOrList);
            }
            else
            {
                // Anything that is neither null nor a T must already be a ListNode of T; any other
                // node makes this cast throw.
                listNode = (ListNode<T>)optionalElementOrList;
            }

            return listNode;
        }

        /// <summary>
        /// Creates the list.
        /// </summary>
        /// <returns>A list of nodes.</returns>
        public static ListNode<T> CreateList()
        {
            // Same as passing null: returns a new empty list.
            return CreateList(null);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public string ToString(string separator)
        {
            StringBuilder sb = new StringBuilder();

            // The separator only goes between elements: three items joined with ", " give "a, b,
            // c", and an empty list gives an empty string.
            for (int i = 0; i < this.List.Count; i++)
            {
                sb.Append(this.List[i].String);

                if (i < this.List.Count - 1)
                {
                    sb.Append(separator);
                }
            }

            return sb.ToString();
        }
    }
}
