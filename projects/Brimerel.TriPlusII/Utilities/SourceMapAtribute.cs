using System;


namespace Brimerel.TriPlusII.Utilities   
{
    /// <summary>
    /// Attribute class for xml config packet file property to read it from file
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class SourceMapAtribute : Attribute
    {
        /// <summary>
        /// The property name
        /// </summary>
        private string propertyName;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceMapAtribute"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public SourceMapAtribute(string propertyName)
        {
            // Stored as given, so null is allowed; FillObject treats null like an empty name.
            this.propertyName = propertyName;
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public String PropertyName
        {
            get { return propertyName; }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public virtual object GetValue(object source)
        {
            // Always returns null here; any derived type that needs a value must override this.
            return null;
        }
    }
}
