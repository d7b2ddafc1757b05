namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// An object that a serializer creates only partly; the owner completes it afterwards with the
    /// objects the serialized form does not hold (e.g. a parameter gets its description).
    /// </summary>
    public interface IPartialSerialized
    {
        /// <summary>
        /// Completes the object after deserialization.
        /// </summary>
        /// <param name="initializingObjects">The objects needed to complete it.</param>
        void CompleteDeserialization(object[] initializingObjects);
    }
}
