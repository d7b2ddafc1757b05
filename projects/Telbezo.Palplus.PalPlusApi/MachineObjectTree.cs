using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// A machine object and, as subtrees, its children.
	/// </summary>
	public class MachineObjectTree : ITree<MachineObjectReference>
	{
		private readonly List<MachineObjectTree> children;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="node">The machine object.</param>
		/// <param name="children">The subtrees of its children.</param>
		public MachineObjectTree(MachineObjectReference node, IEnumerable<MachineObjectTree> children)
		{
			Node = node;
			this.children = children == null ? new List<MachineObjectTree>() : children.ToList();
		}

		public MachineObjectReference Node { get; private set; }

		public IEnumerable<ITree<MachineObjectReference>> Children
		{
			get { return children.Cast<ITree<MachineObjectReference>>(); }
		}
	}
}
