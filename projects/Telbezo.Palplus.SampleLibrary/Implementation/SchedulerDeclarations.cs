/*
 * Defines scheduler declarations, which are named values for the scheduler, and a container that
 * holds them by name. SupportedSchedulerDirectives lists the accepted names and their value types.
 * Create turns a name and a value into a declaration and rejects unsupported names. For bool
 * directives the value is either a literal bool or, when a storage-location declaration is given,
 * a null value plus a parameter reference kept in ParameterName. The container stores at most one
 * declaration per name.
 */
namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using AbstractSyntaxTree;
    using Base.Exceptions;
    using Resources;
    using Xml;
    using Type = System.Type;

    /// <summary>
    /// Typed holder for one declaration; the non-generic Value lets callers read and set it without
    /// knowing T.
    /// </summary>
    public class SchedulerDeclaration<T> : ISchedulerDeclaration
    {
        public SchedulerDeclaration(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public T Value { get; set; }

        /// <summary>
        /// Set only for declarations bound to a parameter; their Value stays null until it is
        /// assigned.
        /// </summary>
        public string ParameterName { get; set; }

        public Type ValueType { get { return typeof (T); } }

        object ISchedulerDeclaration.Value
        {
            get
            {
                return Value;
            }
            set
            {
                // The cast throws InvalidCastException for a value of another type; with T as
                // bool?, null and boxed bool values are accepted.
                Value = (T) value;
            }
        }

        #region Implementation of IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Deliberate empty
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // The name attribute is always written; only the value attribute is optional.
            writer.WriteStartAttribute("name");
            writer.WriteValue(Name);
            writer.WriteEndAttribute();

            // A declaration bound to a parameter has a null value and is written without one, as
            // SchedulerDeclarationXmlSerializer.ReadXml expects.
            if (Value != null)
            {
                writer.WriteStartAttribute("value");
                writer.WriteValue(Value);
                writer.WriteEndAttribute();
            }
        }
        #endregion
    }

    public class SchedulerDeclarations : ISchedulerDeclarationContainer
    {
        public const string ConditionalWash = "ConditionalWash";
        public const string WashIsRequired = "WashIsRequired";
        public const string ExecuteOverlapped = "ExecuteOverlapped";
        /// <summary>
        /// Maps each accepted directive name to a directive with its default, which is false for
        /// ConditionalWash and true for the other two. Create checks names against this table and
        /// reads the value type from it.
        /// </summary>
        public static IDictionary<string, ISchedulerDirective> SupportedSchedulerDirectives = new Dictionary<string, ISchedulerDirective>
        {
            { ConditionalWash, new SchedulerDirective<bool>(ConditionalWash, false) },
            { WashIsRequired, new SchedulerDirective<bool>(WashIsRequired, true) },
            { ExecuteOverlapped, new SchedulerDirective<bool>(ExecuteOverlapped, true) }
        };

        public static ISchedulerDeclaration Create(string declarationName, object value)
        {
            if (!SupportedSchedulerDirectives.ContainsKey(declarationName))
            {
                throw new PalInvalidOperationException(String.Format("Scheduler declaration '{0}' is not supported.", declarationName));
            }

            ISchedulerDeclaration declaration = null;

            if (SupportedSchedulerDirectives[declarationName].ValueType == typeof(bool))
            {
                // A storage-location value means the declaration takes its value from a parameter
                // rather than from a literal.
                var storageLocation = value as StorageLocationDeclaration;

                if (storageLocation != null)
                {
                    // The qualified name of the storage location is recorded as ParameterName so
                    // the declaration can later be resolved against that parameter.
                    declaration = new SchedulerDeclaration<bool?>(declarationName, null) { ParameterName = storageLocation.QualifiedName };
                }
                else
                {
                    // Any other value must be a boxed bool; a value of another type, or null,
                    // makes the unboxing cast throw.
                    declaration = new SchedulerDeclaration<bool?>(declarationName, (bool) value);
                }
            }
            // Null is returned for a supported directive whose value type is not bool. With the
            // three bool entries registered above, every supported name yields a declaration.
            return declaration;
        }

        /// <summary>
        /// Keyed by declaration name, so each name occurs only once.
        /// </summary>
        private readonly Dictionary<string, ISchedulerDeclaration> schedulerDeclarations = new Dictionary<string, ISchedulerDeclaration>();

        public void Add(string declarationName, object value)
        {
            if (IsDefined(declarationName))
            {
                // Add refuses a second declaration with the same name; AddOrUpdate is the path for
                // changing an existing one.
                throw new InvalidOperationException(String.Format("Scheduler declaration '{0}' already exists.",
                    declarationName));
            }

            schedulerDeclarations.Add(declarationName, Create(declarationName, value));
        }

        public void AddOrUpdate(string declarationName, object value)
        {
            if (!IsDefined(declarationName))
            {
                schedulerDeclarations.Add(declarationName, Create(declarationName, value));
            }
            else
            {
                // An existing entry is updated through its object-typed Value, so the value must
                // fit the stored type (a bool or null). A storage-location value is turned into a
                // parameter reference only when the entry is first created.
                schedulerDeclarations[declarationName].Value = value;
            }
        }

        public bool IsDefined(string declarationName)
        {
            return schedulerDeclarations.ContainsKey(declarationName);
        }

        public bool TryGet(string declarationName, out ISchedulerDeclaration declaration)
        {
            declaration = null;
            if (!IsDefined(declarationName))
            {
                return false;
            }
            declaration = schedulerDeclarations[declarationName];
            return true;
        }

        public ISchedulerDeclaration Get(string declarationName)
        {
            if (!IsDefined(declarationName))
            {
                // Unlike TryGet, a missing name is treated as an error here.
                throw new PalResourceNotAvailableException(string.Format("Scheduler declaration '{0}' is not defined.", declarationName));
            }
            return schedulerDeclarations[declarationName];
        }

        public IEnumerable<ISchedulerDeclaration> Where(Func<ISchedulerDeclaration, bool> predicate)
        {
            // Lazy filter over the live dictionary values, so it reflects additions and removals
            // made before it is enumerated.
            return schedulerDeclarations.Values.Where(predicate);
        }

        #region Implementation of IEnumerable

        public IEnumerator<ISchedulerDeclaration> GetEnumerator()
        {
            // The order follows the dictionary's enumeration and is not guaranteed to match
            // insertion order.
            return schedulerDeclarations.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        public void Clear()
        {
            schedulerDeclarations.Clear();
        }
    }
}
