/*
 * Supplies the namespace URIs and schemas for the PalPlus XML formats, along with a shared cache
 * of XmlSerializer instances. The static constructor tries to load two schema files, first as
 * embedded resources and then from disk. If loading fails, both stay null and the schema
 * properties fall back to GeneratedSchemas.Get. ApplyXmlSchemaSet adds those schemas to a set. The
 * GetXmlSerializer overloads all end in one method, which builds a serializer once per type and
 * namespace under a lock and reuses it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Base
{
public static class XmlSerialization
{
#region PropertiesAndFields

    public static readonly Version Version = new Version(0, 0, 6);

    public const string PalPlusApiBaseNamespaceURI = "http://telbezo.ch/pal3/base/v1/";
    public const string PalPlusApiNamespaceURI = "http://telbezo.ch/pal3/api/v1/";
    public const string PalPlusInternalNamespaceURI = "http://telbezo.ch/pal3/internal/v1/";
    public const string MachineObjectStoreNamespaceURI = "http://telbezo.ch/pal3/objectstore/v1/";
    public const string PalPlusIntegrationNamespaceURI = "http://telbezo.ch/pal3/integration/v1/";
    public const string PalPlusDataContractNamespaceURI = "http://telbezo.ch/pal3/datacontract/v1/";

    // Other names of the API and base namespaces used by callers.
    public const string PalPlusApiNamespace = PalPlusApiNamespaceURI;
    public const string ApiNamespace = PalPlusApiNamespaceURI;
    public const string PalPlusApiSchemaUri = PalPlusApiNamespaceURI;
    public const string PalPlusApiBaseNamespace = PalPlusApiBaseNamespaceURI;
    public const string PalPlusBaseNamespace = PalPlusApiBaseNamespaceURI;
    public const string PalPlusApiBaseSchemaUri = PalPlusApiBaseNamespaceURI;

    /// <summary>
    /// Name of the element (and schema type) of a serialized <see cref="Mathematics.Vector"/>.
    /// </summary>
    public const string VectorName = "Vector";

    private static readonly XmlSchema palPlusApiSchema;
    private static readonly XmlSchema palPlusApiBaseSchema;

    /// <summary>
    /// Keyed by type plus namespace and guarded by locking on the dictionary itself; only
    /// GetXmlSerializer reads or writes it.
    /// </summary>
    private static readonly Dictionary<Tuple<Type, string>, XmlSerializer> Serializers = new Dictionary<Tuple<Type, string>, XmlSerializer>();

    #endregion

    #region Constructors

    /// <summary>
    /// A schema load failure never escapes the type initializer. A schema that is missing or
    /// cannot be read is generated instead (see <see cref="GeneratedSchemas"/>).
    /// </summary>
    static XmlSerialization()
    {
        try
        {
            palPlusApiSchema = ReadXmlSchema(@"PalPlusSchema.xsd");
            palPlusApiBaseSchema = ReadXmlSchema(@"PalPlusBaseTypes.xsd");
        }
        catch (Exception)
        {
            // Any failure leaves both schemas null, even when the first read succeeded, so both
            // properties fall back together.
            palPlusApiSchema = null;
            palPlusApiBaseSchema = null;
        }
    }

    #endregion

    #region Properties

    // Without the schema files the schemas are generated from the types that name them.
    public static XmlSchema PalPlusApiSchema
    {
        get { return palPlusApiSchema ?? GeneratedSchemas.Get(PalPlusApiNamespaceURI); }
    }

    public static XmlSchema PalPlusApiBaseSchema
    {
        get { return palPlusApiBaseSchema ?? GeneratedSchemas.Get(PalPlusApiBaseNamespaceURI); }
    }

    #endregion

    #region Methods

    private static XmlSchema ReadXmlSchema(string xmlSchemaFileName)
    {
        XmlSchema xmlSchema = null;
        // The resource name is the assembly namespace prefix plus the file name; a resource that
        // is not found gives a null stream.
        using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Telbezo.Palplus.Base." + xmlSchemaFileName))
        {
            if (stream != null)
            {
                xmlSchema = XmlSchema.Read(stream, null);
            }
        }
        // The disk file, resolved against the current directory for this relative name, is read
        // only when no embedded resource was found.
        if (xmlSchema == null && File.Exists(xmlSchemaFileName))
        {
            using (Stream stream = new FileStream(xmlSchemaFileName, FileMode.Open, FileAccess.Read))
            {
                // DTD processing is prohibited and no resolver is set, so a DTD in the file raises
                // an error instead of being processed.
                xmlSchema = XmlSchema.Read(XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }), null);
                stream.Close();
            }
        }
        return xmlSchema;
    }

    public static void ApplyXmlSchemaSet(XmlSchemaSet schemaSet)
    {
        schemaSet.Add(PalPlusApiSchema);
        // The base schema is added only if the set holds no schema for its namespace yet, so a set
        // that already has one gets no duplicate.
        if (schemaSet.Schemas(PalPlusApiBaseNamespaceURI).Count == 0)
        {
            schemaSet.Add(PalPlusApiBaseSchema);
        }
    }

    public static XmlSerializer GetCurrentClassXmlSerializer()
    {
        // Frame 1 is the method that called this one, so the serializer is for the type declaring
        // that caller.
        return GetXmlSerializer(new StackFrame(1).GetMethod().DeclaringType);
    }

    public static XmlSerializer GetXmlSerializer(Type type)
    {
        return GetXmlSerializer(type, null);
    }

    public static XmlSerializer GetXmlSerializer<T>()
    {
        return GetXmlSerializer(typeof(T));
    }

    public static XmlSerializer GetXmlSerializer<T>(string namespaceUri)
    {
        return GetXmlSerializer(typeof(T), namespaceUri);
    }

    /// <summary>
    /// The cache key is the type together with the namespace, so each namespaceUri gets its own
    /// cached serializer for that type; a null and an empty namespace share one.
    /// </summary>
    public static XmlSerializer GetXmlSerializer(Type type, string namespaceUri)
    {
        XmlSerializer xmlSerializer;
        var key = Tuple.Create(type, namespaceUri ?? string.Empty);
        lock(Serializers)
        {
            if (!Serializers.TryGetValue(key, out xmlSerializer))
            {
                try
                {
                    xmlSerializer = string.IsNullOrEmpty(namespaceUri) ? new XmlSerializer(type) : new XmlSerializer(type, namespaceUri);
                }
                catch (Exception)
                {
                    // The fallback builds the serializer from the type alone, without
                    // namespaceUri; if it throws too, the exception propagates and nothing is
                    // cached.
                    xmlSerializer = XmlSerializer.FromTypes(new[] { type })[0];
                }
                // Adding inside the same lock as the lookup means each key is built and stored at
                // most once.
                Serializers.Add(key, xmlSerializer);
            }
        }
        return xmlSerializer;
    }

    #endregion
}
}
