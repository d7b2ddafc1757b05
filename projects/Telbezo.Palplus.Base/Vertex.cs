using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Represents a vertex in a graph.
	/// </summary>
	/// <typeparam name="TVertex">The type of the vertex data.</typeparam>
	/// <typeparam name="TEdge">The type of the edge data.</typeparam>
	public class Vertex<TVertex, TEdge>
		where TVertex : class
		where TEdge : class
	{
		private readonly TVertex data;
		private readonly IEqualityComparer<TVertex> vertexComparer;
		private readonly List<Edge<TVertex, TEdge>> adjacents = new List<Edge<TVertex, TEdge>>();

		/// <summary>
		/// Initializes a new instance of the <see cref="Vertex{TVertex,TEdge}" /> class.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="vertexComparer">The vertex comparer.</param>
		/// <exception cref="System.ArgumentNullException">data</exception>
		public Vertex(TVertex data, IEqualityComparer<TVertex> vertexComparer)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			this.data = data;
			this.vertexComparer = vertexComparer;
		}

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="System.String" /> that represents this instance.</returns>
		public override string ToString()
		{
			return string.Format("[Vertex: {0}]", data != null ? data.ToString() : "null");
		}

		/// <summary>
		/// Gets the vertex data.
		/// </summary>
		/// <value>The vertex data.</value>
		public TVertex Data
		{
			get { return data; }
		}

		/// <summary>
		/// Gets the data associated with the edge for the specified vertex data.
		/// </summary>
		/// <param name="adjacent">The adjacent vertex.</param>
		/// <returns>The edge data associated with an edge that leads from this vertex to the specified one; the default value of <c>TEdge</c> if there ain't no matching edge.</returns>
		/// <exception cref="System.ArgumentNullException">adjacent</exception>
		public TEdge GetEdgeData(TVertex adjacent)
		{
			if (adjacent == null)
			{
				throw new ArgumentNullException("adjacent");
			}
			foreach (var edge in adjacents)
			{
				if (!VertexEquals(edge.ToVertex.Data, adjacent))
				{
					continue;
				}
				return edge.Data;
			}
			// For reference types default(TEdge) is null, which is returned when no edge leads to
			// the given vertex.
			return default(TEdge);
		}

		/// <summary>
		/// Gets the nth edge.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentOutOfRangeException">index</exception>
		public Edge<TVertex, TEdge> GetEdge(int index)
		{
			if (index < 0 || index >= adjacents.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			return adjacents[index];
		}

		/// <summary>
		/// Gets an enumerable over all the vertices that are adjacent to this vertex.
		/// </summary>
		public IEnumerable<Vertex<TVertex, TEdge>> Adjacents
		{
			get
			{
				var vertices = new List<Vertex<TVertex, TEdge>>();
				foreach (var edge in adjacents)
				{
					vertices.Add(edge.ToVertex);
				}
				return vertices;
			}
		}

		/// <summary>
		/// Called with edge data that is never null, since edges reject a null target.
		/// </summary>
		private bool VertexEquals(TVertex v1, TVertex v2)
		{
			return vertexComparer == null ? v1.Equals(v2) : vertexComparer.Equals(v1, v2);
		}

		/// <summary>
		/// Gets a list of all edges in this vertex leading to adjacent vertices.
		/// </summary>
		public IEnumerable<Edge<TVertex, TEdge>> Edges
		{
			// Returns the live list, not a copy; removing edges while enumerating it throws.
			get { return adjacents; }
		}

		/// <summary>
		/// Gets the number of edges in this vertex.
		/// </summary>
		/// <value>The number of edges in this vertex.</value>
		public int EdgeCount
		{
			get { return adjacents.Count; }
		}

		/// <summary>
		/// Only the graph adds edges, so that back links stay paired in undirected graphs.
		/// </summary>
		internal Edge<TVertex, TEdge> AddAdjacent(Vertex<TVertex, TEdge> to, TEdge edgeData, Graph<TVertex, TEdge>.GetEdgeWeightDelegate edgeWeight)
		{
			if (to == null)
			{
				throw new ArgumentNullException("to");
			}
			if (edgeData == null)
			{
				throw new ArgumentNullException("edgeData");
			}
			var edge = new Edge<TVertex,TEdge>(to, edgeData, edgeWeight);
			adjacents.Add(edge);
			return edge;
		}

		/// <summary>
		/// Removes the first edge leading to the specified vertex data.
		/// </summary>
		/// <param name="to">The destination vertex data of the edge that should be removed.</param>
		/// <returns>The removed edge; <c>null</c> if no matching edge was found.</returns>
		/// <exception cref="System.ArgumentNullException">to</exception>
		internal Edge<TVertex, TEdge> RemoveAdjacent(TVertex to)
		{
			if (to == null)
			{
				throw new ArgumentNullException("to");
			}
			for (int i=0; i < adjacents.Count; i++)
			{
				Edge<TVertex, TEdge> edge = adjacents[i];
				// Matches through the vertex comparer, like GetEdgeData.
				if (VertexEquals(edge.ToVertex.Data, to))
				{
					adjacents.RemoveAt(i);
					return edge;
				}
			}
			return null;
		}
	}
}
