/*
 * Wraps a machine object reference that may be null, for list display. Name gives None for a null
 * reference and otherwise the reference's ObjectName.
 */
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    public class MachineObjectReferenceEnumHelper
    {
        public MachineObjectReferenceEnumHelper(MachineObjectReference machineObjectReference)
        {
            MachineObjectReference = machineObjectReference;
        }

        public string Name
        {
            get
            {
                if (MachineObjectReference == null)
                {
                    return "None";
                }

                return MachineObjectReference.ObjectName;
            }
        }

        /// <summary>
        /// Settable, so Name reflects any later change of the reference.
        /// </summary>
        public MachineObjectReference MachineObjectReference { get; set; }
    }
}
