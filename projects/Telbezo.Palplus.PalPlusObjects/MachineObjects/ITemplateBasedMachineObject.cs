/*
 * Marks a machine object built from a template, exposing whether it is immutable and whether it
 * comes from an embedded resource.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	public interface ITemplateBasedMachineObject : IMachineObjectData
	{
		#region Properties

		ParameterAccessor<bool> IsImmutable { get; }

		ParameterAccessor<bool> IsEmbeddedResource { get; }

		#endregion	// Properties
	}
}
