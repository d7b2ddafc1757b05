namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Machine objects read from the machine layer, kept by object id and by name so that a script
    /// does not read the same object again and again. An entry is removed when the object changes.
    /// </summary>
    public class MachineObjectDataCache
    {
        private readonly object syncRoot = new object();
        private readonly Dictionary<Guid, IMachineObjectData> byId = new Dictionary<Guid, IMachineObjectData>();
        private readonly Dictionary<string, IMachineObjectData> byName = new Dictionary<string, IMachineObjectData>();

        /// <summary>
        /// True when the object the reference names (by id, else by name) is cached.
        /// </summary>
        public bool Contains(MachineObjectReference reference)
        {
            return GetMachineObject(reference) != null;
        }

        /// <summary>
        /// Returns the cached object the reference names, or null.
        /// </summary>
        public IMachineObjectData GetMachineObject(MachineObjectReference reference)
        {
            if (reference == null)
            {
                return null;
            }

            lock (syncRoot)
            {
                IMachineObjectData machineObject;
                if (reference.ObjectId != Guid.Empty && byId.TryGetValue(reference.ObjectId, out machineObject))
                {
                    return machineObject;
                }
                if (!string.IsNullOrEmpty(reference.ObjectName) && byName.TryGetValue(reference.ObjectName, out machineObject))
                {
                    return machineObject;
                }
                return null;
            }
        }

        public void Add(IMachineObjectData machineObject)
        {
            if (machineObject == null)
            {
                throw new ArgumentNullException("machineObject");
            }

            lock (syncRoot)
            {
                byId[machineObject.ObjectId] = machineObject;
                if (!string.IsNullOrEmpty(machineObject.Name))
                {
                    byName[machineObject.Name] = machineObject;
                }
            }
        }

        /// <summary>
        /// Removes the object with the given id (and its name entry).
        /// </summary>
        public void Remove(Guid objectId)
        {
            lock (syncRoot)
            {
                IMachineObjectData machineObject;
                if (byId.TryGetValue(objectId, out machineObject))
                {
                    byId.Remove(objectId);
                    if (!string.IsNullOrEmpty(machineObject.Name))
                    {
                        byName.Remove(machineObject.Name);
                    }
                }
            }
        }

        public void Clear()
        {
            lock (syncRoot)
            {
                byId.Clear();
                byName.Clear();
            }
        }
    }
}
