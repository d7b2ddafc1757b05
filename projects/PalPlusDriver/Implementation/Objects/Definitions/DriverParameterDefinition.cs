/*
 * Builds a driver-side parameter definition from a PalPlus parameter description, mapping PalPlus
 * value types and values to driver entity types. The constructor copies the name, display name,
 * unit, mandatory flag, bounds, default and enumeration options, converting quantities, vectors
 * and cuboids along the way; description and help text start empty. Equality and hash code use
 * only the name, so two definitions with the same name are equal whatever their other fields hold.
 * GetValue reads the stored minimum, maximum or default back as a double in a requested unit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
	internal class DriverParameterDefinition : IParameterDefinition
    {
		public string Name { get; set; }
		public string DisplayName{ get; set; }
		public string Description { get; set; }
        public string HelpText { get; set; }
        public string UnitSymbol { get; set; }
        public string TypeName { get; set; }
		public string UnitFamily { get; set; }
		public bool HasUnit { get; set; }
        public bool IsMandatory { get; set; }
        public Type ValueType { get; set; }
        public bool HasBounds { get; set; }
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public object DefaultValue { get; set; }
        public bool HasDefault { get; set; }

        public bool IsOptionsEnumeration { get; private set; }
        public IEnumerable<IParameterOption> ParameterOptions { get; internal set; }

        internal VisibilityLevels Visability
        {
            get; 
            private set;
        }

        internal DriverParameterValueHandling ValueHandling
        {
            get;
            private set;
        }

		/// <summary>
		/// Defaults the value handling to PalPlusValue.
		/// </summary>
		internal DriverParameterDefinition(IParameterDescription description, VisibilityLevels visability)
            : this(description, DriverParameterValueHandling.PalPlusValue, visability)
		{

		}

        internal DriverParameterDefinition(IParameterDescription description, DriverParameterValueHandling valueHandling, VisibilityLevels visability)
        {
            // The type is mapped first so that TypeName and ValueType both carry the driver type.
            var type = ToDriverType(description.ValueType);
            this.ValueHandling = valueHandling;
            this.Visability = visability;

            this.Name = description.Name;
            this.DisplayName = description.DisplayName;
            this.Description = string.Empty;
            this.HelpText = string.Empty;
            this.TypeName = type.ToString();
            this.HasUnit = description.HasUnit;
            if (this.HasUnit)
            {
                // Only the symbol is copied; UnitFamily stays empty, and without a unit UnitSymbol
                // stays null.
                this.UnitFamily = string.Empty;
                this.UnitSymbol = description.Unit.UnitSymbol;
            }
            
            this.IsMandatory = description.IsMandatory;
            this.ValueType = type;

            // Bounds and default are converted only after HasUnit and UnitSymbol are set, because
            // GetQuantityAwareValue reads both.
            this.HasBounds = description.HasBounds;
            if (this.HasBounds)
            {
                this.MinValue = this.GetQuantityAwareValue(description.MinValue);
                this.MaxValue = this.GetQuantityAwareValue(description.MaxValue);
            }
            this.HasDefault = description.HasDefault;
            if (this.HasDefault)
            {
                this.DefaultValue = this.GetQuantityAwareValue(description.DefaultValue);
            }

            List<IParameterOption> options = new List<IParameterOption>();
            if (description.IsEnumeration)
            {
                this.IsOptionsEnumeration = true;
                // An enumeration without values ends with IsOptionsEnumeration true and an empty
                // option list.
                if (description.EnumValues != null)
                {
                    for (int counter = 0; counter < description.EnumValues.Count; counter++)
                    {
                        var eVal = description.EnumValues.GetEnumValue(counter);
                        // Options that refer to machine objects are wrapped in ModuleReference;
                        // other option values are kept as they are, paired with the option name at
                        // the same index.
                        if (eVal is MachineObjectReference)
                        {
                            eVal = new ModuleReference((MachineObjectReference)eVal);
                        }
     
                        options.Add(new ParameterOption(description.EnumValues.GetEnumOptionName(counter), eVal));
                    }
                }
            }
            // A non-enumeration still gets an empty list, never null.
            this.ParameterOptions = options;
        }

        /// <summary>
        /// Maps PalPlus Quantity, Vector and Cuboid to their driver counterparts; any other type,
        /// such as int or string, is returned unchanged.
        /// </summary>
        private Type ToDriverType(Type palPlusType)
        {
            if (palPlusType == typeof(Telbezo.Palplus.Base.Units.Quantity))
            {
                return typeof(Entities.Quantity);
            }
            else if (palPlusType == typeof(Vector))
            {
                return typeof(EuclideanVector);
            }
            else if (palPlusType == typeof(Cuboid))
            {
                return typeof(EuclideanCuboid);
            }
            return palPlusType;
        }

        /// <summary>
        /// Vectors and cuboids are wrapped before the unit check, so they never become quantities
        /// even when the parameter has a unit. Any other value of a unit-bearing parameter is
        /// converted by UnitConverter into UnitSymbol and wrapped in a driver Quantity carrying
        /// that symbol.
        /// </summary>
        private object GetQuantityAwareValue(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value is Vector)
            {
                return new EuclideanVector((Vector)value);
            }
            if (value is Cuboid)
            {
                return new EuclideanCuboid((Cuboid)value);
            }
            if (this.HasUnit)
            {
                return new Entities.Quantity(UnitConverter.ConvertTo(value, this.UnitSymbol), this.UnitSymbol);
            }
            return value;
        }

        /// <summary>
        /// Converts the stored minimum, maximum or default into the requested unit; any other
        /// attribute throws ArgumentOutOfRangeException.
        /// </summary>
        public double GetValue(ParameterAttribute property, string unit)
        {
            switch(property)
            {
                case ParameterAttribute.Min:
                    return UnitConverter.ConvertTo(this.MinValue, unit);
                case ParameterAttribute.Max:
                    return UnitConverter.ConvertTo(this.MaxValue, unit);
                case ParameterAttribute.Default:
                    return UnitConverter.ConvertTo(this.DefaultValue, unit);
                default:
                    throw new ArgumentOutOfRangeException("property");
            }
        }

        public override bool Equals(object obj)
        {
            IParameterDefinition other = obj as IParameterDefinition;
            if (other == null)
            {
                return false;
            }
            // Compares names only and accepts any IParameterDefinition, so a definition from
            // another implementation with the same name counts as equal.
            return this.Name.Equals(other.Name);
        }

        public override int GetHashCode()
        {
            // Hashes the name alone to stay consistent with Equals.
            return this.Name.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // For a double parameter "Speed" in "mm" with default 5 this builds "Parameter
            // Definition <System.Double,mm> Speed default=5 ]".
            stringBuilder.AppendFormat("Parameter Definition <{0},{1}> ", ValueType, UnitSymbol);
            stringBuilder.Append(Name);

            if (HasDefault)
            {
                stringBuilder.AppendFormat(" default={0} ", DefaultValue);
            }

            stringBuilder.Append("]");
            return stringBuilder.ToString();
        }
    }
}
