namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// This public enum defines the different model object types
    /// </summary>
    public enum ModelObjectType
    {
        /// <summary>	
		///	This constant defines that a model object is of type activity
		/// </summary>
        Activity,

        /// <summary>	
		///	This constant defines that a model object is of type machine object
		/// </summary>
        MachineObject
    }
}
