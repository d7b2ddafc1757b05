using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
	/// <summary>
	/// Writes and reads object graphs as data contract XML in the namespace
	/// <see cref="XmlSerialization.PalPlusDataContractNamespaceURI"/>. The XML names the .NET type of each object
	/// (its full name), so an object can be read without knowing its type beforehand; lists are written as
	/// "ArrayOf" the element type. Type names in the XML can be mapped to other (local) types.
	/// </summary>
	public class PalPlusDataContractSerializer
	{
		private const string ArrayPrefix = "ArrayOf";

		private static readonly Regex genericTypeName = new Regex(@"^(?<definition>[^\[]+)\[(?<arguments>.*)\]$");

		/// <summary>
		/// The types of the base library that have their own XML names (schema provider, data contract); they are known
		/// to every serializer, so that their names are understood when reading.
		/// </summary>
		private static readonly Type[] knownTypes = { typeof(MachineObjectReference), typeof(Telbezo.Palplus.Base.Mathematics.Vector), typeof(Telbezo.Palplus.Base.Mathematics.Cuboid), typeof(Telbezo.Palplus.Base.Units.Quantity) };

		private readonly string rootName;
		private readonly Dictionary<string, Type> aliases = new Dictionary<string, Type>();

		/// <summary>
		/// Initializes a serializer whose root element is named "Object".
		/// </summary>
		public PalPlusDataContractSerializer()
			: this("Object")
		{
		}

		/// <summary>
		/// Initializes a serializer.
		/// </summary>
		/// <param name="rootName">The name of the root element written.</param>
		public PalPlusDataContractSerializer(string rootName)
		{
			if (string.IsNullOrEmpty(rootName))
			{
				throw new ArgumentNullException("rootName");
			}
			this.rootName = rootName;
		}

		/// <summary>
		/// Reads objects whose XML names the type <paramref name="contractTypeName"/> as instances of <paramref name="type"/>.
		/// </summary>
		public void MapContractAliasType(string contractTypeName, Type type)
		{
			if (string.IsNullOrEmpty(contractTypeName))
			{
				throw new ArgumentNullException("contractTypeName");
			}
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}
			aliases[contractTypeName] = type;
		}

		public void WriteObject(Stream stream, object graph)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false }))
			{
				CreateSerializer().WriteObject(writer, ToSerializable(graph));
			}
		}

		public object ReadObject(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			using (var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, CloseInput = false }))
			{
				return ReadXmlObject(reader);
			}
		}

		public T ReadObject<T>(Stream stream)
		{
			return (T)ReadObject(stream);
		}

		/// <summary>
		/// Reads an object from a stream (the same as <see cref="ReadObject(Stream)"/>).
		/// </summary>
		public object Deserialize(Stream stream)
		{
			return ReadObject(stream);
		}

		/// <summary>
		/// Reads the object of the element the reader stands on, whatever the name of the element.
		/// </summary>
		public object ReadXmlObject(XmlReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			reader.MoveToContent();
			return CreateSerializer().ReadObject(reader, false);
		}

		private DataContractSerializer CreateSerializer()
		{
			return new DataContractSerializer(typeof(object), rootName, XmlSerialization.PalPlusDataContractNamespaceURI, knownTypes,
				int.MaxValue, false, false, null, new TypeNameResolver(this));
		}

		/// <summary>
		/// Lists other than List&lt;T&gt; and arrays are written as List&lt;T&gt;, so they are read back as one.
		/// </summary>
		private static object ToSerializable(object graph)
		{
			if (graph == null || graph is string || graph.GetType().IsArray)
			{
				return graph;
			}
			var elementType = ListElementType(graph.GetType());
			if (elementType != null && graph.GetType() != typeof(List<>).MakeGenericType(elementType))
			{
				var list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
				foreach (var item in (System.Collections.IEnumerable)graph)
				{
					list.Add(item);
				}
				return list;
			}
			return graph;
		}

		/// <summary>
		/// The element type of a list (IList&lt;T&gt; that is not a dictionary), null for other types.
		/// </summary>
		private static Type ListElementType(Type type)
		{
			if (type.IsArray)
			{
				return type.GetElementType();
			}
			var list = type.GetInterfaces().Concat(new[] { type })
				.FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
			return list != null ? list.GetGenericArguments()[0] : null;
		}

		private string GetTypeName(Type type)
		{
			var elementType = ListElementType(type);
			return elementType != null ? ArrayPrefix + GetTypeName(elementType) : type.FullName;
		}

		private Type ResolveTypeName(string typeName)
		{
			Type type;
			if (aliases.TryGetValue(typeName, out type))
			{
				return type;
			}
			if (typeName.StartsWith(ArrayPrefix, StringComparison.Ordinal))
			{
				var elementType = ResolveTypeName(typeName.Substring(ArrayPrefix.Length));
				if (elementType != null)
				{
					return typeof(List<>).MakeGenericType(elementType);
				}
			}
			type = TypeHelper.GetType(typeName);
			if (type != null)
			{
				return type;
			}
			// A generic type whose arguments may be mapped: "Definition`1[[Argument, Assembly, ...]]".
			var match = genericTypeName.Match(typeName);
			if (match.Success)
			{
				var definition = TypeHelper.GetType(match.Groups["definition"].Value);
				var arguments = match.Groups["arguments"].Value.Trim('[', ']').Split(new[] { "],[" }, StringSplitOptions.None)
					.Select(argument => ResolveTypeName(argument.Split(',')[0].Trim())).ToArray();
				if (definition != null && arguments.All(argument => argument != null) && definition.GetGenericArguments().Length == arguments.Length)
				{
					return definition.MakeGenericType(arguments);
				}
			}
			return null;
		}

		/// <summary>
		/// Names types by their full name in the XML, and resolves those names (and the mapped aliases) back to types.
		/// </summary>
		private sealed class TypeNameResolver : DataContractResolver
		{
			private readonly PalPlusDataContractSerializer owner;

			internal TypeNameResolver(PalPlusDataContractSerializer owner)
			{
				this.owner = owner;
			}

			public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver,
				out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
			{
				if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid)
					|| type == typeof(TimeSpan) || type == typeof(Uri) || type == typeof(byte[]) || type == typeof(object))
				{
					return knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace);
				}
				var dictionary = new XmlDictionary();
				typeName = dictionary.Add(XmlConvert.EncodeLocalName(owner.GetTypeName(type)));
				typeNamespace = dictionary.Add(XmlSerialization.PalPlusDataContractNamespaceURI);
				return true;
			}

			public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
			{
				if (typeNamespace == XmlSerialization.PalPlusDataContractNamespaceURI)
				{
					var type = owner.ResolveTypeName(XmlConvert.DecodeName(typeName));
					if (type != null)
					{
						return type;
					}
				}
				return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
			}
		}
	}
}
