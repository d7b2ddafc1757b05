#region using


using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base.Exceptions;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;

#endregion

namespace Telbezo.Palplus.Base.Mathematics
{
    /// <summary>
    /// A parallelism preserving transform
    /// </summary>
    public abstract class AffineTransform3D : Transform3D
    {
        /// <summary>
        /// The internal constructor keeps subclasses inside this assembly.
        /// </summary>
        internal AffineTransform3D()
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is affine.
        /// </summary>
        /// <value><c>true</c> if this instance is affine; otherwise, <c>false</c>.</value>
        public override bool IsAffine
        {
            // This is fixed to true for every subclass.
            get { return true; }
        }
    }
}
