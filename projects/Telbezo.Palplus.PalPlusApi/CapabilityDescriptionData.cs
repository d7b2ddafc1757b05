using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The description of a capability: the capabilities it inherits from and the parameters it brings.
	/// </summary>
	public class CapabilityDescriptionData : ParameterDescriptionContainerBase, ICapabilityDescriptionData
	{
		private readonly string name;
		private readonly List<string> inheritedCapabilities;
		private readonly VisibilityLevels visibility;

		/// <summary>
		/// Initializes a new instance of the CapabilityDescriptionData class.
		/// </summary>
		/// <param name="name">The name of the capability, e.g. "ITool".</param>
		/// <param name="inheritedCapabilities">All capabilities the capability inherits from, directly or indirectly.</param>
		/// <param name="parameterDescriptions">The descriptions of the parameters the capability brings.</param>
		/// <param name="visibility">Where the capability is shown.</param>
		public CapabilityDescriptionData(string name, IEnumerable<string> inheritedCapabilities, IEnumerable<IParameterDescription> parameterDescriptions,
			VisibilityLevels visibility = VisibilityLevels.Public)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}
			this.name = name;
			this.visibility = visibility;
			this.inheritedCapabilities = inheritedCapabilities == null ? new List<string>() : inheritedCapabilities.Distinct().ToList();
			if (parameterDescriptions != null)
			{
				foreach (var parameterDescription in parameterDescriptions)
				{
					AddParameterDescription(parameterDescription);
				}
			}
		}

		public string Name
		{
			get { return name; }
		}

		public override string DescriptionName
		{
			get { return name; }
		}

		public IEnumerable<string> InheritedCapabilities
		{
			get { return inheritedCapabilities; }
		}

		public VisibilityLevels Visibility
		{
			get { return visibility; }
		}

		public bool Implements(string capability)
		{
			return name == capability || inheritedCapabilities.Contains(capability);
		}

		public bool InheritsFrom(string capability)
		{
			return Implements(capability);
		}

		public MachineObjectReference GetReference()
		{
			return MachineObjectReference.FromCapability(name);
		}

		public override string ToString()
		{
			return name;
		}
	}
}
