using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// A utility class that contains extension methods for graph.
	/// </summary>
	public static class GraphExtensions
	{
		/// <summary>
		/// White means not yet reached, Grey means on the current recursion path, Black means
		/// finished. A missing key reads as White because it is the default value 0.
		/// </summary>
		private enum VisitState
		{
			White = 0,
			Grey = 1,
			Black = 2
		}
		
		/// <summary>
		/// Determines whether this graph contains any cycles.
		/// </summary>
		/// <typeparam name="TVertex">The type of the vertex data.</typeparam>
		/// <typeparam name="TEdge">The type of the edge data.</typeparam>
		/// <param name="graph">The graph.</param>
		/// <returns><c>true</c> if this graph contains a cycle; <c>false</c> otherwise.</returns>
		public static bool ContainsCycle<TVertex, TEdge>(this Graph<TVertex, TEdge> graph)
			where TVertex : class
			where TEdge : class
		{
			var visited = new Dictionary<Vertex<TVertex, TEdge>, VisitState>();
			var result = new List<Vertex<TVertex, TEdge>>();

			foreach (var vertex in graph.Vertices)
			{
				var visitState = visited.Get(vertex);
				if (visitState == VisitState.White)
				{
					// Every still-unvisited vertex starts a new search so disconnected parts are
					// also checked.
					if (DepthFirstTraversalInternal(graph, visited, null, vertex, result, edge => true))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns reachable vertices in post-order, each added only after all its descendants; a
		/// cycle only stops the walk early.
		/// </summary>
		public static IEnumerable<Vertex<TVertex, TEdge>> DepthFirstTraversal<TVertex, TEdge>(this Graph<TVertex, TEdge> graph, Vertex<TVertex, TEdge> start, Func<Edge<TVertex, TEdge>, bool> edgeFilter)
			where TVertex : class
			where TEdge : class
		{
			var visited = new Dictionary<Vertex<TVertex, TEdge>, VisitState>();
			var result = new List<Vertex<TVertex, TEdge>>();
			DepthFirstTraversalInternal(graph, visited, null, start, result, edgeFilter);
			return result;
		}

		/// <summary>
		/// Does the depth first traversal internal.
		/// </summary>
		/// <typeparam name="TVertex">The type of the vertex data.</typeparam>
		/// <typeparam name="TEdge">The type of the edge data.</typeparam>
		/// <param name="graph">The graph.</param>
		/// <param name="visited">The visited map.</param>
		/// <param name="incomingEdge">The edge through which the current vertex has been reached; <c>null</c> if the current node is the start vertex.</param>
		/// <param name="current">The current node.</param>
		/// <param name="result">The result enumerator.</param>
		/// <param name="edgeFilter">Predicate used to filter edges.</param>
		/// <returns><c>true</c> if this graph contains a cycle; <c>false</c> otherwise.</returns>
		private static bool DepthFirstTraversalInternal<TVertex, TEdge>(
			Graph<TVertex, TEdge> graph, 
			Dictionary<Vertex<TVertex, TEdge>, VisitState> visited, 
			Edge<TVertex, TEdge> incomingEdge,
			Vertex<TVertex, TEdge> current, 
			List<Vertex<TVertex, TEdge>> result, 
			Func<Edge<TVertex, TEdge>, bool> edgeFilter
			)
			where TVertex : class
			where TEdge : class
		{
			visited[current] = VisitState.Grey;
			foreach (var edge in current.Edges)
			{
				if (!edgeFilter(edge))
				{
					continue;
				}

				var adjacent = edge.ToVertex;
				var ad = visited.Get(adjacent);
				// Reaching a Grey vertex means it lies on the current path, so a cycle exists.
				if (ad == VisitState.Grey)
				{
					// In an undirected graph, walking straight back over the reverse copy of the
					// incoming edge is not a cycle.
					if (graph.IsDirected || incomingEdge == null || incomingEdge.BackLink != edge)
					{
						return true;
					}
				}
				else if (ad == VisitState.White)
				{
					if (DepthFirstTraversalInternal(graph, visited, edge,  adjacent, result, edgeFilter))
					{
						return true;
					}
				}
			}
			visited[current] = VisitState.Black;
			// Vertices are appended when finished, which gives post-order.
			result.Add(current);
			return false;
		}

		/// <summary>
		/// Sorts the graph topologically. The graph has to be directed and acyclic.
		/// </summary>
		/// <typeparam name="TVertex">The type of the vertex data.</typeparam>
		/// <typeparam name="TEdge">The type of the edge data.</typeparam>
		/// <param name="graph">The graph.</param>
		/// <returns>The topologically-sorted vertices.</returns>
		public static IEnumerable<Vertex<TVertex, TEdge>> TopologicalSort<TVertex, TEdge>(this Graph<TVertex, TEdge> graph)
			where TVertex : class
			where TEdge : class
		{

			if (!graph.IsDirected)
			{
				throw new ArgumentException("The specified graph must be directed.");
			}

			var result = new List<Vertex<TVertex, TEdge>>();
			var stack = new Stack<Vertex<TVertex, TEdge>>();

			// Despite the name, this holds each vertex's count of incoming edges.
			var noIncomingLinks = new Dictionary<Vertex<TVertex, TEdge>, int>();

			var visited = new Dictionary<Edge<TVertex, TEdge>, VisitState>();

			foreach (var vertex in graph.Vertices)
			{
				if (!noIncomingLinks.ContainsKey(vertex))
				{
					noIncomingLinks[vertex] = 0;
				}
			}

			foreach (var v in graph.Vertices)
			{
				foreach (var edge in v.Edges)
				{
					// An edge to a vertex outside the dictionary would throw here; AddEdge makes
					// sure both ends are registered.
					noIncomingLinks[edge.ToVertex]++;
				}
			}

			foreach (var pair in noIncomingLinks)
			{
				if (pair.Value == 0)
				{
					stack.Push(pair.Key);
				}
			}

			while (stack.Count > 0)
			{
				var currentVertex = stack.Pop();
				result.Add(currentVertex);
				foreach (var edge in currentVertex.Edges)
				{
					// Each edge is consumed once so its target's count drops only once for it.
					if (visited.Get(edge) != VisitState.Black)
					{
						var adjacentVertex = edge.ToVertex;
						visited[edge] = VisitState.Black;
						noIncomingLinks[adjacentVertex]--;
						// A vertex is pushed when its last incoming edge is used. A cycle keeps
						// its vertices above zero, so they are missing from the result instead of
						// causing an error.
						if (noIncomingLinks[adjacentVertex] <= 0)
						{
							stack.Push(adjacentVertex);
						}  
					}
				}
				
			}

			return result;
		}
	}
}
