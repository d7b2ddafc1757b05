/*
 * A named collection of parameter definitions keyed by parameter name, together with a visibility
 * level, a namespace and a list of inherited capability definitions. Definitions are added through
 * MapParameterDefinition, whose behavior decides what happens when a name is already present.
 * Lookups return null for unknown names, and enumeration yields the stored definitions. The
 * inherited capability list stays null until code in the assembly assigns it;
 * InheritedCapabilities and HasCapability treat null as empty. The generic HasCapability and
 * IsType read DriverModelObjectAttribute from the requested type to find the name to test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
	internal class DriverParameterDefinitionContainer : IParameterDefinitionContainer
	{
		/// <summary>
		/// Keys use the dictionary's default, case-sensitive string comparison.
		/// </summary>
		private readonly Dictionary<string, IParameterDefinition> definitions = new Dictionary<string, IParameterDefinition>();
        /// <summary>
        /// Null means no inherited capabilities; the capability queries below read this list.
        /// </summary>
        internal List<DriverCapabilityDefinition> inheritedCapabilities;

		internal DriverParameterDefinitionContainer()
		{

		}

		internal DriverParameterDefinitionContainer(string name, VisibilityLevels visability)
		{
			this.Name = name;
            this.Visability = visability;
		}

		public IParameterDefinition this[string parameterName]
		{
			get
			{
				return this.GetParameterDefinition(parameterName);
			}
		}
        
        internal VisibilityLevels Visability
        {
            get;
            set;
        }

		internal void MapParameterDefinition(DriverParameterDefinition definition, MapParameterBehavior behavior)
		{
			switch (behavior)
			{
				case MapParameterBehavior.SetOnce:
					// SetOnce throws on a name that is already present.
					if (definitions.ContainsKey(definition.Name))
					{
						throw new Exception(definition.Name + " Parameter already defined");
					}

					this.definitions[definition.Name] = definition;
					break;
				// Keeps whichever definition was mapped first under a name.
				case MapParameterBehavior.DoNothingIfExisting:
					if (definitions.ContainsKey(definition.Name))
					{
						return;
					}

					this.definitions[definition.Name] = definition;
					break;

                // An existing driver-calculated entry is kept when the incoming one is not
                // driver-calculated, and every other combination replaces it. For example, an
                // existing DriverCalculatedValue with an incoming PalPlusValue is kept, while an
                // existing PalPlusValue with an incoming DriverCalculatedValue is replaced. The
                // cast holds because only DriverParameterDefinition instances are ever stored.
                case MapParameterBehavior.OverrideIfNotDriverCalculated:
                    IParameterDefinition existingDefinition = null;
                    if (this.definitions.TryGetValue(definition.Name, out existingDefinition)
                        && ((DriverParameterDefinition)existingDefinition).ValueHandling == DriverParameterValueHandling.DriverCalculatedValue
                        && definition.ValueHandling != DriverParameterValueHandling.DriverCalculatedValue)
                    {
                        return;
                    }

                    this.definitions[definition.Name] = definition;
                    break;

				// Override and any behavior value not listed above replace the entry
				// unconditionally.
				case MapParameterBehavior.Override:
				default:
					this.definitions[definition.Name] = definition;
					break;
			}
		}

        public string Name
		{
			get;
			internal set;
		}

		public bool HasParameter(string parameterName)
		{
			return this.definitions.ContainsKey(parameterName);
		}

		public int ParameterCount
		{
			get
			{
				return this.definitions.Count;
			}
		}

		public IParameterDefinition GetParameterDefinition(string parameterName)
		{
			IParameterDefinition result = null;
			// TryGetValue leaves result null for a missing name; a null name throws
			// ArgumentNullException from the dictionary.
			this.definitions.TryGetValue(parameterName, out result);
			return result;
		}

		public override string ToString()
		{
            StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("[");
			stringBuilder.Append("name=");
			stringBuilder.Append(this.Name);
			stringBuilder.Append(", parameters=");
			stringBuilder.Append(this.ParameterCount);
			stringBuilder.Append(']');
			return stringBuilder.ToString();
		}

		public IEnumerator<IParameterDefinition> GetEnumerator()
		{
			// Yields definitions in the dictionary's value order, which is not guaranteed to match
			// the order of mapping.
			return definitions.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

        internal List<string> PalPlusInheritedCapabilities
        {
            get;
            set;
        }

        public IEnumerable<string> InheritedCapabilities
        {
            get
            {
                if (this.inheritedCapabilities != null)
                {
                    foreach (DriverCapabilityDefinition requiredCapability in this.inheritedCapabilities)
                    {
                        yield return requiredCapability.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Skips any capability that another entry in the list implements, keeping only the most
        /// specific ones. With a list [Tool, Injector] in which Injector inherits Tool, Tool is
        /// skipped because Injector.Implements(Tool) is true, so only "Injector" is yielded.
        /// </summary>
        public IEnumerable<string> DisinctInheritedCapabilities
        {
            get
            {
                if (this.inheritedCapabilities == null)
                {
                    yield break;
                }
                foreach (DriverCapabilityDefinition capability in this.inheritedCapabilities)
                {
                    if (this.inheritedCapabilities.FirstOrDefault(c => c != capability && c.Implements(capability)) != null)
                    {
                        continue;
                    }
                    yield return capability.Name;
                }
            }
        }

        public bool HasCapability(string capabilityName)
        {
            if (this.inheritedCapabilities == null)
            {
                return false;
            }
            // Only names in the inherited list count; the container's own Name is not checked.
            return this.InheritedCapabilities.Contains(capabilityName);
        }

        public bool HasCapability<T>()
            where T : ICapability
        {
            // The attribute is searched with inheritance, and only the first one found is used; a
            // type without it, or tagged as something other than a capability, throws.
            object[] attributes = typeof(T).GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
            if (attributes.Length != 0)
            {
                DriverModelObjectAttribute atTypeName = attributes[0] as DriverModelObjectAttribute;
                if (atTypeName.ObjectType != DriverModelObjectType.Capability)
                {
                    throw new Exception("[" + typeof(T).Name + "] is not a capability.");
                }
                return this.HasCapability(atTypeName.Name);
            }
            throw new Exception("[" + typeof(T).Name + "] is not a capability.");
        }

        public bool IsType(string moduleDescription)
        {
            // object.Equals lets a null argument match only a null Name.
            return object.Equals(moduleDescription, this.Name);
        }

        public bool IsType<T>()
            where T : IModule
        {
            // A Module-tagged type is compared with this container's Name, and a Capability-tagged
            // type is answered through HasCapability; a type with no such attribute or another
            // kind throws ArgumentException.
            object[] attributes = typeof(T).GetCustomAttributes(typeof(DriverModelObjectAttribute), true);
            if (attributes != null && attributes.Length != 0)
            {
                DriverModelObjectAttribute atTypeName = attributes[0] as DriverModelObjectAttribute;
                if (atTypeName == null)
                {
                    throw new ArgumentException("[" + typeof(T).Name + "] is not Module nor a Capability!");
                }
                switch (atTypeName.ObjectType)
                {
                    case DriverModelObjectType.Module:
                        return this.IsType(atTypeName.Name);
                    case DriverModelObjectType.Capability:
                        return this.HasCapability(atTypeName.Name);
                    default:
                        throw new ArgumentException("[" + typeof(T).Name + "] is not Module nor a Capability!");
                }
            }
            throw new ArgumentException("[" + typeof(T).Name + "] is not Module.");
        }

        internal string Namespace
        {
            get;
            set;
        }
    }
}
