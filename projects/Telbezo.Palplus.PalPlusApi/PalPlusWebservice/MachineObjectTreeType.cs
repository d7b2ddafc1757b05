using System.Linq;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// A tree of machine object references on the wire.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class MachineObjectTreeType
    {
        /// <summary>
        /// The object at this node.
        /// </summary>
        public ReferenceType Node { get; set; }

        /// <summary>
        /// The trees below the node.
        /// </summary>
        [XmlArrayItem("Tree")]
        public MachineObjectTreeType[] Children { get; set; }

        /// <summary>
        /// Creates the wire form of a tree; null for null.
        /// </summary>
        public static MachineObjectTreeType FromTree(MachineObjectTree tree)
        {
            return tree == null ? null : new MachineObjectTreeType
            {
                Node = ReferenceType.FromReference(tree.Node),
                Children = tree.Children.Cast<MachineObjectTree>().Select(FromTree).ToArray(),
            };
        }

        /// <summary>
        /// Creates the tree of this wire form.
        /// </summary>
        public MachineObjectTree ToTree()
        {
            return new MachineObjectTree(Node != null ? Node.ToReference() : null,
                (Children ?? new MachineObjectTreeType[0]).Select(c => c.ToTree()));
        }
    }
}
