/*
 * Pairs a machine object reference with the text shown for it in a selection list. ToString
 * returns that text, so list controls display it.
 */
using Telbezo.Palplus.Base;
using System;

namespace Telbezo.Palplus.Integration.Controls.Base.Parameter
{
    public class MachineObjectMapper
    {
        public MachineObjectMapper(MachineObjectReference machineObjectReference, string objectName)
        {
            // The reference may be null, as it is for the None entry, but the name must not be
            // null or empty.
            if (string.IsNullOrEmpty(objectName))
            {
                throw new ArgumentException("objectName");
            }

            MachineObjectReference = machineObjectReference;
            ObjectName = objectName;
        }

        public MachineObjectReference MachineObjectReference { get; private set; }

        public string ObjectName { get; private set; }

        public override string ToString()
        {
            return ObjectName;
        }
    }
}
