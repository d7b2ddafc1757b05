using System;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Represents an edge in a graph.
	/// </summary>
	/// <typeparam name="TVertex">The type of the vertex data.</typeparam>
	/// <typeparam name="TEdge">The type of the edge data.</typeparam>
	public class Edge<TVertex, TEdge>
		where TVertex : class
		where TEdge : class
	{
		private readonly Vertex<TVertex, TEdge> to;
		private readonly TEdge data;
		private readonly Graph<TVertex, TEdge>.GetEdgeWeightDelegate edgeWeightDelegate;

		/// <summary>
		/// Initializes a new instance of the <see cref="Edge{TVertex,TEdge}" /> class.
		/// </summary>
		/// <param name="to">The destination vertex.</param>
		/// <param name="data">The edge data.</param>
		/// <param name="edgeWeightDelegate">The edge weight delegate.</param>
		/// <exception cref="System.ArgumentNullException">
		/// to
		/// or
		/// data
		/// </exception>
		public Edge(Vertex<TVertex, TEdge> to, TEdge data, Graph<TVertex, TEdge>.GetEdgeWeightDelegate edgeWeightDelegate)
		{
			if (to == null)
			{
				throw new ArgumentNullException("to");
			}
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			this.to = to;
			this.data = data;
			this.edgeWeightDelegate = edgeWeightDelegate;
		}

		/// <summary>
		/// Gets the back edge of this edge in an undirected graph.
		/// </summary>
		/// <value>The back edge.</value>
		public Edge<TVertex, TEdge> BackLink { get; internal set; }

		/// <summary>
		/// Gets the destination vertex of this edge.
		/// </summary>
		/// <value>The destination vertex.</value>
		public Vertex<TVertex, TEdge> ToVertex
		{
			get { return to; }
		}

		/// <summary>
		/// Gets the <c>TEdge</c> data associated with this edge.
		/// </summary>
		/// <value>The edge data.</value>
		public TEdge Data
		{
			get { return data; }
		}

		/// <summary>
		/// Gets the weight of this edge.
		/// </summary>
		/// <value>The weight of this edge.</value>
		public long Weight
		{
			// Throws NullReferenceException if the graph was built without a weight delegate.
			get { return edgeWeightDelegate(data); }
		}
	}
}
