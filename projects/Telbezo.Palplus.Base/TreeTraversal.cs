using System;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// This static class implements functions to traverse trees. There are two methods implemented: Pre-order and
	/// post-order
	/// 
	/// In pre-order, each function is applied to the root first, then to all the subtrees of that root.
	/// 
	/// In post-order, each function is applied to all the subtrees first, then the root.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public static class TreeTraversal <T>
		where T : ITree<T>
	{
		/// <summary>
		/// Stops as soon as func returns true and reports true; false means func returned false for
		/// every node.
		/// </summary>
		public static bool PreOrder(ITree<T> node, Func<T, bool> func)
		{
			if (func(node.Node))
			{
				return true;
			}
			foreach (var t in node.Children)
			{
				if (PreOrder(t, func))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Children are visited before their parent; the first true stops the walk.
		/// </summary>
		public static bool PostOrder(ITree<T> node, Func<T, bool> func)
		{
			foreach (var t in node.Children)
			{
				if (PostOrder(t, func))
				{
					return true;
				}
			}
			return func(node.Node);
		}

	}
}
