namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;

    /// <summary>
    ///   Implementation of the <see cref="ScriptParameterDescription{T}" />.
    /// </summary>
    /// <typeparam name="T"> Parameter Value Type. </typeparam>
    public sealed class ScriptParameterDescription<T> : ParameterDescription<T>, IScriptParameterDescription where T : IComparable<T>, IEquatable<T>
    {
        #region Fields

        /// <summary>
        ///   The unit family.
        /// </summary>
        private string unitFamily;

        /// <summary>
        ///   The qualified name.
        /// </summary>
        private string qualifiedName;

        /// <summary>
        ///   The base type.
        /// </summary>
        private string baseType;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="ScriptParameterDescription{T}" /> class. 
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="qualifiedName">The qualified name.</param>
        /// <param name="baseType">The base type.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="accessLevel">The access level.</param>
        /// <param name="visibility">The visibility level.</param>
        /// <param name="minValue">The min Value.</param>
        /// <param name="maxValue">The max Value.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="incrementValue">The increment Value.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="unitFamily">The unit family.</param>
        /// <param name="enumeration">The enumeration.</param>
        /// <param name="hasBounds">If set to <see langword="true" /> has bounds.</param>
        /// <param name="hasDefault">If set to <see langword="true" /> has default.</param>
        /// <param name="sort">In order sorting</param>
        /// <param name="internalData">The internal data.</param>
        protected internal ScriptParameterDescription(
            string name, string qualifiedName, string baseType, string displayName, AccessLevels accessLevel, VisibilityLevels visibility, T minValue, T maxValue, T defaultValue, T incrementValue,
            ParameterAttributes attributes, Unit unit, string unitFamily, Enumeration<T> enumeration, bool hasBounds, bool hasDefault, int sort, object internalData)
            : base(name, ParameterDirection.In, displayName, accessLevel, visibility, minValue, maxValue, defaultValue, incrementValue, attributes, unit, enumeration, hasBounds, hasDefault, sort, internalData)
        {
            // These three values are stored only here; the base class does not use them.
            // QualifiedName is the key AddVariableDescription checks for duplicates.
            this.qualifiedName = qualifiedName;
            this.unitFamily = unitFamily;
            this.baseType = baseType;
        }

        #endregion

        /// <summary>
        /// Gets or sets the unit family for unit handling.
        /// </summary>
        public string UnitFamily
        {
            get
            {
                return this.unitFamily;
            }

            set
            {
                this.unitFamily = value;
            }
        }

        /// <summary>
        /// Gets or sets the qualified name.
        /// </summary>
        public string QualifiedName
        {
            get
            {
                return this.qualifiedName;
            }

            set
            {
                this.qualifiedName = value;
            }
        }

        /// <summary>
        /// Gets or sets the base object type used, if property is used.
        /// </summary>
        public string BaseType
        {
            get
            {
                return this.baseType;
            }

            set
            {
                this.baseType = value;
            }
        }
    }
}
