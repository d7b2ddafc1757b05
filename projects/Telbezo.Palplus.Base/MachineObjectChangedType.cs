namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Kind of change of a machine object reported to observers.
    /// </summary>
    public enum MachineObjectChangedType
    {
        /// <summary>
        /// The object was created.
        /// </summary>
        Created = 0,
        /// <summary>
        /// The object (its parameters) was modified.
        /// </summary>
        Modified = 1,
        Updated = Modified,
        /// <summary>
        /// The object was deleted or removed.
        /// </summary>
        Deleted = 2,
        Removed = Deleted,
        /// <summary>
        /// The state of the object changed (e.g. a tool was mounted or parked).
        /// </summary>
        StateChanged = 3,
        /// <summary>
        /// The parameters of the data object were reloaded.
        /// </summary>
        DataObjectParametersChanged = 4
    }
}
