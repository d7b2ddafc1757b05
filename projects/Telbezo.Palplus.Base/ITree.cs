/*
 * Exposes a node value and its child subtrees for recursive traversal.
 */
using System.Collections.Generic;

namespace Telbezo.Palplus.Base
{
	public interface ITree<T>
	{
		T Node { get; }
		IEnumerable<ITree<T>> Children { get; }
	}
}
