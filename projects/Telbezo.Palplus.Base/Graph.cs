using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Represents a graph, which can be directed or undirected.
	/// </summary>
	/// <typeparam name="TVertex">The type of the vertex data.</typeparam>
	/// <typeparam name="TEdge">The type of the edge data.</typeparam>
	public class Graph<TVertex, TEdge>
		where TVertex : class
		where TEdge : class
	{
		/// <summary>
		/// Gets the weight of an edge.
		/// </summary>
		/// <param name="edge">The edge.</param>
		/// <returns>The weight of the specified edge.</returns>
		public delegate long GetEdgeWeightDelegate(TEdge edge);

		private readonly bool isDirected;
		private readonly GetEdgeWeightDelegate edgeWeightDelegate;
		/// <summary>
		/// Keyed by vertex data; the comparer given to the constructor decides which data count as
		/// the same vertex.
		/// </summary>
		private readonly Dictionary<TVertex, Vertex<TVertex, TEdge>> vertices;
		private readonly IEqualityComparer<TVertex> vertexComparer;

		/// <summary>
		/// Initializes a new instance of the <see cref="Graph{TVertex,TEdge}" /> class.
		/// </summary>
		/// <param name="isDirected">if set to <c>true</c> [is directed].</param>
		/// <param name="edgeWeightDelegate">The edge weight delegate.</param>
		public Graph(bool isDirected, GetEdgeWeightDelegate edgeWeightDelegate)
			: this(isDirected, edgeWeightDelegate, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Graph{TVertex,TEdge}" /> class.
		/// </summary>
		/// <param name="isDirected">if set to <c>true</c> if the graph is directed.</param>
		public Graph(bool isDirected)
			: this(isDirected, null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Graph{TVertex,TEdge}" /> class.
		/// </summary>
		/// <param name="isDirected">if set to <c>true</c>the graph is directed.</param>
		/// <param name="edgeWeightDelegate">The edge weight delegate.</param>
		/// <param name="vertexComparer">The vertex comparer.</param>
		public Graph(bool isDirected, GetEdgeWeightDelegate edgeWeightDelegate, IEqualityComparer<TVertex> vertexComparer)
		{
			this.vertexComparer = vertexComparer;
			// Without a comparer the dictionary falls back to the default equality of TVertex.
			vertices = vertexComparer != null
				? new Dictionary<TVertex, Vertex<TVertex, TEdge>>(vertexComparer)
					: new Dictionary<TVertex, Vertex<TVertex, TEdge>>();
			this.isDirected = isDirected;
			this.edgeWeightDelegate = edgeWeightDelegate;
		}

		/// <summary>
		/// Gets the weight calculator for the edges.
		/// </summary>
		/// <value>The delegate used to calculate edge weights.</value>
		public GetEdgeWeightDelegate WeightCalculator
		{
			get { return edgeWeightDelegate; }
		}

		/// <summary>
		/// Gets the number of vertices in this graph.
		/// </summary>
		/// <value>The number of vertices in this graph.</value>
		public int VerticesCount
		{
			get { return vertices.Count; }
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Graph{TVertex,TEdge}" /> is directed.
		/// </summary>
		/// <value><c>true</c> if directed; otherwise, <c>false</c>.</value>
		public bool IsDirected
		{
			get { return isDirected; }
		}

		/// <summary>
		/// Adds a vertex to the graph.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <exception cref="System.ArgumentNullException">data</exception>
		public void AddVertex(TVertex data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			// Dictionary.Add throws if the data is already present, so adding the same vertex
			// twice fails instead of replacing it.
			vertices.Add(data, new Vertex<TVertex, TEdge>(data, vertexComparer));
		}

		/// <summary>
		/// Gets the vertex in this graph for the specified data.
		/// </summary>
		/// <param name="data">The data for which a vertex should be obtained.</param>
		/// <returns>A vertex identified by the specified data.</returns>
		public Vertex<TVertex, TEdge> GetVertex(TVertex data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			return vertices[data];
		}

		/// <summary>
		/// Adds an edge to the graph. If the source or destination vertices do not exist in the graph, they are created implicitly.
		/// </summary>
		/// <param name="from">The source vertex.</param>
		/// <param name="to">The destination vertex.</param>
		/// <param name="edgeData">The data associated with the edge.</param>
		/// <exception cref="System.ArgumentNullException">
		/// from
		/// or
		/// to
		/// or
		/// edgeData
		/// </exception>
		public void AddEdge(TVertex from, TVertex to, TEdge edgeData)
		{
			if (from == null)
			{
				throw new ArgumentNullException("from");
			}
			if (to == null)
			{
				throw new ArgumentNullException("to");
			}
			if (edgeData == null)
			{
				throw new ArgumentNullException("edgeData");
			}

			// Missing endpoints are created here so the indexer lookups below cannot throw for
			// unknown data.
			if (!vertices.ContainsKey(from))
			{
				AddVertex(from);
			}

			if (!vertices.ContainsKey(to))
			{
				AddVertex(to);
			}

			// Duplicate edges are not rejected; calling this twice for the same pair gives two
			// parallel edges.
			var forwardLink = vertices[from].AddAdjacent(vertices[to], edgeData, edgeWeightDelegate);
			if (!isDirected)
			{
				// An undirected edge is stored as two edges sharing the same data, each pointing
				// at the other through BackLink; cycle detection relies on this pairing.
				var backLink = vertices[to].AddAdjacent(vertices[from], edgeData, edgeWeightDelegate);
				backLink.BackLink = forwardLink;
				forwardLink.BackLink = backLink;
			}
		}

		/// <summary>
		/// Adds an edge to the graph. Both the source and the destination vertices must already exist in the graph.
		/// </summary>
		/// <param name="from">The source vertex.</param>
		/// <param name="to">The destination vertex.</param>
		/// <param name="edgeData">The data associated with the edge.</param>
		/// <exception cref="System.ArgumentNullException">
		/// from
		/// or
		/// to
		/// or
		/// edgeData
		/// </exception>
		public void AddEdgeUnsafe(TVertex from, TVertex to, TEdge edgeData)
		{
			if (from == null)
			{
				throw new ArgumentNullException("from");
			}
			if (to == null)
			{
				throw new ArgumentNullException("to");
			}
			if (edgeData == null)
			{
				throw new ArgumentNullException("edgeData");
			}

			// Both vertices must already exist, otherwise the indexer throws KeyNotFoundException.
			var forwardLink = vertices[from].AddAdjacent(vertices[to], edgeData, edgeWeightDelegate);
			if (!isDirected)
			{
				var backLink = vertices[to].AddAdjacent(vertices[from], edgeData, edgeWeightDelegate);
				backLink.BackLink = forwardLink;
				forwardLink.BackLink = backLink;
			}
		}

		/// <summary>
		/// Removes a vertex from this graph.
		/// </summary>
		/// <param name="vertex">The vertex.</param>
		public void RemoveVertex(TVertex vertex)
		{
			if (vertex == null)
			{
				throw new ArgumentNullException("vertex");
			}

			// Edges is copied with ToArray because RemoveEdge changes the list being walked.
			foreach (var edge in vertices[vertex].Edges.ToArray())
			{
				// In an undirected graph this also removes the matching back edge from the
				// neighbour.
				RemoveEdge(vertex, edge.ToVertex.Data);
			}

			if (isDirected)
			{
				// In a directed graph incoming edges are only stored on their source vertices, so
				// every vertex is searched for edges that point here. The match uses the same
				// comparer as the vertex dictionary.
				foreach (var v in Vertices.Where( v=>v.Edges.Any(e=>vertices.Comparer.Equals(e.ToVertex.Data, vertex))).ToArray())
				{
					RemoveEdge(v.Data, vertex);
				}
			}

			// Removing an unknown vertex throws earlier at the indexer; this line is reached only
			// for a present vertex.
			vertices.Remove(vertex);
		}

		/// <summary>
		/// Removes an edge from the graph.
		/// </summary>
		/// <param name="from">The source vertex.</param>
		/// <param name="to">The destination vertex.</param>
		public void RemoveEdge(TVertex from, TVertex to)
		{
			if (from == null)
			{
				throw new ArgumentNullException("from");
			}
			if (to == null)
			{
				throw new ArgumentNullException("to");
			}
			// Only the first matching edge is removed, so one parallel edge stays behind per call.
			vertices[from].RemoveAdjacent(to);
			if (!isDirected)
			{
				vertices[to].RemoveAdjacent(from);
			}
		}

		/// <summary>
		/// Determines whether this graph contains the specified vertex data.
		/// </summary>
		/// <param name="vertex">The vertex data to search for.</param>
		/// <returns><c>true</c> if this graph contains the specified vertex data; otherwise, <c>false</c>.</returns>
		public bool Contains(TVertex vertex)
		{
			if (vertex == null)
			{
				throw new ArgumentNullException("vertex");
			}
			return vertices.ContainsKey(vertex);
		}


		/// <summary>
		/// Gets a list of all vertices in this graph.
		/// </summary>
		public IEnumerable<Vertex<TVertex, TEdge>> Vertices
		{
			// Returns a copy, so callers may add or remove vertices while walking the result.
			get { return new List<Vertex<TVertex, TEdge>>(vertices.Values); }
		}

		/// <summary>
		/// Vertex data in the order of Vertices, copied into a new list.
		/// </summary>
		public IEnumerable<TVertex> VerticesData
		{
			get 
			{ 
				var data = new List<TVertex>();

				foreach (var vertex in Vertices)
				{
					data.Add(vertex.Data);

				}
				return data;
			}
		}

		/// <summary>
		/// In an undirected graph each edge is stored twice, so its data appears twice here.
		/// </summary>
		public IEnumerable<TEdge> EdgeData
		{
			get
			{
				var data = new List<TEdge>();

				foreach (var vertex in vertices.Values)
				{
					foreach (var edge in vertex.Edges)
					{
						data.Add(edge.Data);
					}
				}
				return data;
			}
		}
	}
}
