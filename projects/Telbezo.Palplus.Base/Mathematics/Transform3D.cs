namespace Telbezo.Palplus.Base.Mathematics
{
    /// <summary>
    /// A transform of three-dimensional space.
    /// </summary>
    public abstract class Transform3D
    {
        /// <summary>
        /// Gets a value indicating whether this transform preserves parallelism.
        /// </summary>
        public abstract bool IsAffine { get; }
    }
}
