using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NLog;

using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// Description of generic parameter (base class for IParameterDescription)
	/// </summary>
	public class ParameterDescription<T> : IParameterDescription<T> where T : IComparable<T>, IEquatable<T>
	{
		#region fields
		private readonly Unit unit;

		private readonly string name;

		private readonly string displayName;

		private readonly T minValue;

		private readonly T maxValue;

		private readonly T defaultValue;

		private readonly T incrementValue;

		private readonly bool hasBounds;

		private readonly Enumeration<T> enumeration;

		private AccessLevels accessLevel = AccessLevels.All;

		private VisibilityLevels visibility = VisibilityLevels.Private;

		private bool hasDefault;

		private ParameterAttributes attributes;

		private SortedList<ParameterProperty, string> propertyDependancies;

		private int sort;

		#endregion

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ParameterDescription&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="name">
		/// The name.
		/// </param>
		/// <param name="direction">
		/// the direction of the parameter (in, out)
		/// </param>
		/// <param name="displayName">
		/// The display name.
		/// </param>
		/// <param name="accessLevel">
		/// The access level.
		/// </param>
		/// <param name="visibility">
		/// visibility of the parameter in the frontend.
		/// </param>
		/// <param name="minValue">
		/// The min value.
		/// </param>
		/// <param name="maxValue">
		/// The max value.
		/// </param>
		/// <param name="defaultValue">
		/// The default value.
		/// </param>
		/// <param name="incrementValue">
		/// The increment value.
		/// </param>
		/// <param name="attributes">
		/// The attributes.
		/// </param>
		/// <param name="unit">
		/// The parameter unit
		/// </param>
		/// <param name="enumeration">
		/// If parameter is enumartion give it here, otherwise null.
		/// </param>
		/// <param name="hasBounds">
		/// flag if parameter has bounds or open range
		/// </param>
		/// <param name="hasDefault">
		/// flag if parameter has defined default value
		/// </param>
		/// <param name="sort">
		/// sort value for gui
		/// </param>
		/// <param name="internalData">
		/// Object to hold internal parameter data
		/// </param>
		protected internal ParameterDescription(
			string name, 
			ParameterDirection direction,
			string displayName, 
			AccessLevels accessLevel,
			VisibilityLevels visibility,
			T minValue, 
			T maxValue, 
			T defaultValue, 
			T incrementValue,
			ParameterAttributes attributes, 
			Unit unit, 
			Enumeration<T> enumeration,
			bool hasBounds,
			bool hasDefault,
			int sort,
            object internalData)
		{
			// An empty name is rejected with ArgumentNullException as well, not only a null one.
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}

			// Unit is required even for unitless parameters, because HasUnit reads UnitSymbol from
			// it without a null check.
			if (unit == null)
			{
				throw new ArgumentNullException("unit");
			}

			this.name = name;
			this.displayName = displayName;
			this.enumeration = enumeration;
			this.unit = unit;
			this.attributes = attributes;
			this.minValue = minValue;
			this.maxValue = maxValue;
			this.defaultValue = defaultValue;
			this.visibility = visibility;
			this.hasBounds = hasBounds;
			this.hasDefault = hasDefault;
			this.incrementValue = incrementValue;
			this.accessLevel = accessLevel;
			this.sort = sort;
            this.InternalData = internalData;
			// The direction is not stored in its own field. It is kept as the OutputParameter
			// attribute bit, and the Direction property reads it back from there.
			if (direction == ParameterDirection.Output)
			{
				this.attributes |= ParameterAttributes.OutputParameter;
			}

			// The bounds check is skipped for a null default. It runs even when hasDefault is
			// false, so a bounded description still needs a default that lies within min and max.
			if (hasBounds && !object.Equals(defaultValue, null))
			{
				// Doubles get a tolerance at the bounds, so a default that differs from min or max
				// only by rounding noise is not rejected.
				if (typeof(T) == typeof(double)) // Treatment for floating point values.
				{
					double defaultVal = Convert.ToDouble(defaultValue);
					double minVal = Convert.ToDouble(minValue);
					double maxVal = Convert.ToDouble(maxValue);

					if (defaultVal < minVal && !NearlyEqual(defaultVal, minVal))
					{
						throw new ArgumentException("Default value is smaller than minValue.");
					}

					if (defaultVal > maxVal && !NearlyEqual(defaultVal, maxVal))
					{
						throw new ArgumentException("Default value is greater than maxValue.");
					}
				}
				else
				{
					if (defaultValue.CompareTo(minValue) < 0)
					{
						throw new ArgumentException("Default value is smaller than minValue.");
					}

					if (defaultValue.CompareTo(maxValue) > 0)
					{
						throw new ArgumentException("Default value is greater than maxValue.");
					}
				}
			}

			// Membership is enforced only when the enumeration has entries and a default is
			// declared. An empty enumeration accepts any default.
			if (enumeration != null && enumeration.Count > 0 && this.hasDefault)
			{
				if (defaultValue == null)
				{
					if (!enumeration.IsNoneAllowed)
					{
						throw new ArgumentException("With null as default value the Enumeration must be marked as allowing the null-value.");
					}
				}
				else
				{
					if (!enumeration.Contains(defaultValue))
					{
						throw new ArgumentException("the default value for the parameter is not among the enumeration values");
					}
				}
			}
		}
		#endregion

		#region properties
		/// <summary>
		/// Gets the type of the values of the parameter.
		/// </summary>
		/// <value>
		/// The type of the value.
		/// </value>
		public Type ValueType
		{
			get { return typeof(T); }
		}

		/// <summary>
		/// Gets the min value.
		/// </summary>
		public T MinValue
		{
			get
			{
				return this.minValue;
			}
		}

		/// <summary>
		/// Gets the max value.
		/// </summary>
		public T MaxValue
		{
			get
			{
				return this.maxValue;
			}
		}

		/// <summary>
		/// Gets the default value.
		/// </summary>
		public T DefaultValue
		{
			get
			{
				return this.defaultValue;
			}
		}

		/// <summary>
		/// Gets the increment value.
		/// </summary>
		public T IncrementValue
		{
			get
			{
				return this.incrementValue;
			}
		}

		/// <summary>
		/// Gets or sets the access level.
		/// </summary>
		public AccessLevels AccessLevel
		{
			get
			{
				return this.accessLevel;
			}

			set
			{
				if (this.accessLevel != value)
				{
					this.accessLevel = value;
				}
			}
		}

		/// <summary>
		/// visibility of the parameter in the frontend.
		/// </summary>
		public VisibilityLevels Visibility
		{
			get
			{
				return this.visibility;
			}

			set
			{
				if (this.visibility != value)
				{
					this.visibility = value;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the parameter has a default value.
		/// </summary>
		public bool HasDefault
		{
			get
			{
				return this.hasDefault;
			}

			set
			{
				this.hasDefault = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the parameter has bounds or an open range.
		/// </summary>
		public bool HasBounds
		{
			get
			{
				return this.hasBounds;
			}
		}

		/// <summary>
		/// Determines whether the parameter has permission the specified role.
		/// </summary>
		/// <param name="userRole">The user role.</param>
		public bool HasPermission(AccessLevels userRole)
		{
			// Every bit in userRole must be present in the access level. A combined role passes
			// only if all of its bits are allowed.
			return (this.accessLevel & userRole) == userRole;
		}

		/// <summary>
		/// The parameter name.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// The parameter's displayname.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return this.displayName;
			}
		}

		/// <summary>
		/// Gets or sets the parameter attributes.
		/// </summary>
		public ParameterAttributes Attributes
		{
			get
			{
				return this.attributes;
			}

			set
			{
				if (this.attributes != value)
				{
					this.attributes = value;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the parameter is mandatory.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is mandatory; otherwise, <c>false</c>.
		/// </value>
		public bool IsMandatory
		{
			get
			{
				return (this.attributes & ParameterAttributes.Mandatory) == ParameterAttributes.Mandatory;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the parameter is Readonly.
		/// </summary>
		/// <value>
		/// If the value is true, the parameter must not be modified.
		/// </value>
		public bool IsReadOnly
		{
			get
			{
				return (this.attributes & ParameterAttributes.ReadOnly) == ParameterAttributes.ReadOnly;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this parameter is persistent.
		/// </summary>
		public bool IsPersistent
		{
			get
			{
				return (this.attributes & ParameterAttributes.Persistent) == ParameterAttributes.Persistent;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this parameter is SelfInitialized.
		/// </summary>
		public bool IsSelfInitialized
		{
			get
			{
				return (this.attributes & ParameterAttributes.SelfInitialized) == ParameterAttributes.SelfInitialized;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this parameter is HardwareBased.
		/// </summary>
		public bool IsHardwareBased
		{
			get
			{
				return (this.attributes & ParameterAttributes.HardwareBased) == ParameterAttributes.HardwareBased;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this parameter is ClientAccessible.
		/// </summary>
		public bool IsClientAccessible
		{
			get
			{
				return (this.attributes & ParameterAttributes.ClientAccessible) == ParameterAttributes.ClientAccessible;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this parameter is RelativePrecision.
		/// </summary>
		public bool IsRelativePrecision
		{
			get
			{
				return (this.attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision;
			}
		}

		/// <summary>
		/// Gets a value indicating documentation.
		/// </summary>
		public bool IsDocumented
		{
			get
			{
				return (this.attributes & ParameterAttributes.Documented) == ParameterAttributes.Documented;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this parameter is dataloggable.
		/// </summary>
		public bool IsDataLoggable
		{
			get
			{
				return (this.attributes & ParameterAttributes.DataLoggable) == ParameterAttributes.DataLoggable;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this parameter is versionable.
		/// </summary>
		public bool IsVersionable
		{
			get
			{
				return (this.attributes & ParameterAttributes.Versionable) == ParameterAttributes.Versionable;
			}
		}

		/// <summary>
		/// Gets a value indicating if parameter is obsolete and should not be further used.
		/// </summary>
		public bool IsObsolete
		{
			get
			{
				return (this.attributes & ParameterAttributes.Obsolete) == ParameterAttributes.Obsolete;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the parameter is an enumeration.
		/// </summary>
		public bool IsEnumeration
		{
			get
			{
				return this.enumeration != null;
			}
		}

		/// <summary>
		/// Gets the enumeration values.
		/// </summary>
		public Enumeration<T> EnumValues
		{
			get
			{
				return this.enumeration;
			}
		}

		/// <summary>
		/// Gets the unit.
		/// </summary>
		public Unit Unit
		{
			get
			{
				return this.unit;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has unit.
		/// </summary>
		public bool HasUnit
		{
			get
			{
				// An empty unit symbol means the parameter is treated as unitless. This also
				// decides whether CheckValue uses rounding or the tolerance.
				return this.unit.UnitSymbol != "";
			}
		}

		/// <summary>
		/// direction of the parameter (input, output)
		/// </summary>
		public ParameterDirection Direction
		{
			get
			{
				// OutputParameter can also be changed later through the Attributes setter, which
				// changes the direction reported here.
				if ((attributes & ParameterAttributes.OutputParameter) == ParameterAttributes.OutputParameter)
				{
					return ParameterDirection.Output;
				}
				else
				{
					return ParameterDirection.Input;
				}
			}
		}

		/// <summary>
		/// Gets or sets the sort value. Represents sorting used in GUI.
		/// </summary>
		public int Sort
		{
			get
			{
				return this.sort;
			}

			set
			{
				this.sort = value;
			}
		}

		/// <summary>
		/// Internal object attached to parameter description
		/// eg internal parameter settings, tag infos etc.
		/// </summary>
        public object InternalData { get; private set; }

		#endregion

		#region methods
		/// <summary>
		/// Checks the given value against the restrictions of this parameter description.
		/// </summary>
		/// <param name="value">
		/// The parameter value to be checked.
		/// </param>
		public void CheckValue(T value)
		{
			// Only references to unique objects may be set as a value. A reference to a
			// description that is not unique is refused before any other check.
			MachineObjectReference objRef = value as MachineObjectReference;
			if (objRef != null && objRef.IsDescriptionReference && !objRef.IsUniqueReference)
			{
				throw new PalInvalidResourceException("Only MachineObjectReferences to MachineObjects can be set as a parameter value");
			}

			if (IsEnumeration)
			{
				// Null is accepted for an enumeration parameter only when the enumeration allows
				// none.
				if (value == null)
				{
					if (!this.enumeration.IsNoneAllowed)
					{
						throw new PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture, "Null is not valid for parameter {0}.", this.name));
					}
				}
				else if (this.enumeration.IsFlag)
				{
					// A flag value that is not a boxed int is treated as 0, so it skips the
					// per-bit check entirely.
					int val = value is int ? (int)(object)value : 0;
					int bit = 0;
					while (val != 0)
					{
						// Each set bit of the value must itself be an enumeration member. For
						// example, 5 (binary 101) passes only if both 1 and 4 are members. A value
						// of 0 never enters the loop, so it always passes.
						if ((val & 0x01) != 0 && !this.enumeration.Contains((T)(object)(1 << bit)))
						{
							throw new PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is not a valid value of this enumeration parameter: {1}.", this.name, value));
						}

						// Shifting right walks the bits from the lowest up, and bit keeps the
						// position so 1 << bit rebuilds the single-bit member to look up.
						val = val >> 1;
						bit++;
					}
				}
				else if (!this.enumeration.Contains(value))
				{
					throw new PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is not a valid value of this enumeration parameter: {1}.", this.name, value));
				}
			}
			else if (this.hasBounds && !Equals(value, null))
			{
				if (typeof(T) == typeof(double)) // Treatment for floating point values.
				{
					double valDouble = Convert.ToDouble(value);
					double minValDouble = Convert.ToDouble(minValue);
					double maxValDouble = Convert.ToDouble(maxValue);

					// The plain comparison runs first; the rounding and tolerance fallbacks are
					// only reached for values already outside the range.
					if (valDouble < minValDouble || valDouble > maxValDouble)
					{
						// Round to parameter unit precission and test again.
						if (HasUnit)
						{  // Only usable for parameters with units, these are currently implemenedt as quantities (doubles).
							// A value that is out of range only by digits beyond the unit's
							// display precision is accepted. For example, with precision 2, a
							// value of 10.004 against a max of 10.0 rounds to 10.0 and passes.
							valDouble = Math.Round(valDouble, (int)Unit.Precision);
							minValDouble = Math.Round(minValDouble, (int)Unit.Precision);
							maxValDouble = Math.Round(maxValDouble, (int)Unit.Precision);
							if (valDouble < minValDouble || valDouble > maxValDouble)
							{
								throw new PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is out of range: {1}, valid range min: {2}, max: {3}", this.name, value, minValue, maxValue));
							}
						}
						else
						{
							// Without a unit, an out-of-range double is still accepted when it is
							// within the relative tolerance of NearlyEqual to either bound.
							if (!NearlyEqual(valDouble, minValDouble) && !NearlyEqual(valDouble, maxValDouble))
							{
								throw new PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is out of range: {1}, valid range min: {2}, max: {3}", this.name, value, minValue, maxValue));
							}
						}
					}
				}
				else if (value.CompareTo(this.minValue) < 0 || value.CompareTo(this.maxValue) > 0)
				{
					throw new PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is out of range: {1}, valid range min: {2}, max: {3}", this.name, value, this.minValue, this.maxValue));
				}
			}
		}

		/// <summary>
		/// Checks the given value against the restrictions of this parameter description.
		/// </summary>
		/// <param name="value">
		/// The parameter value to be checked.
		/// </param>
		public void CheckValueObject(object value)
		{
			// Unlike CheckValue, this path has no double tolerance, no null handling for
			// enumerations and no flag decomposition. Every value is compared exactly.
			if (value is T)
			{
				if (IsEnumeration)
				{
					if (!this.enumeration.Contains((T)value))
					{
						throw new Exceptions.PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is not a valid value of this enumeration parameter: {1}.", this.name, (T)value));
					}
				}
				else if (this.hasBounds)
				{
					if (((T)value).CompareTo(this.minValue) < 0 || ((T)value).CompareTo(this.maxValue) > 0)
					{
						throw new Exceptions.PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is out of range: {1}, valid range min: {2}, max: {3}", this.name, (T)value, this.minValue, this.maxValue));
					}
				}
			}
			else if (typeof(T) == typeof(int) && value is Enum)
			{
				if (IsEnumeration)
				{
					if (!this.enumeration.Contains((T)value))
					{
						throw new Exceptions.PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is not a valid value of this enumeration parameter: {1}.", this.name, (T)value));
					}
				}
			}
			else if (value != null)
			{
				throw new Exceptions.PalInvalidResourceException(string.Format(CultureInfo.InvariantCulture, "The specified value for parameter is not of type: " + value.GetType(), this.name));
			}
		}
		#endregion

		#region IParameterDescription<T> interface
		/// <summary>
		/// Gets the enumeration values.
		/// </summary>
		IEnumeration IParameterDescription.EnumValues
		{
			get
			{
				return EnumValues;
			}
		}

		/// <summary>
		/// Gets the min value.
		/// </summary>
		object IParameterDescription.MinValue
		{
			get
			{
				return this.minValue;
			}
		}

		/// <summary>
		/// Gets the max value.
		/// </summary>
		object IParameterDescription.MaxValue
		{
			get
			{
				return this.maxValue;
			}
		}

		/// <summary>
		/// Gets the default value.
		/// </summary>
		object IParameterDescription.DefaultValue
		{
			get
			{
				return this.defaultValue;
			}
		}

		/// <summary>
		/// Gets the increment value.
		/// </summary>
		object IParameterDescription.IncrementValue
		{
			get
			{
				return this.incrementValue;
			}
		}

		/// <summary>
		/// Create a non-public parameter from the given object.
		/// </summary>
		/// <param name="value"> the parameter value,
		/// The type must match the actual parameter type.
		/// </param>
		/// <returns>
		/// A generic parameter initialized with the given value.
		/// </returns>
		public IParameter CreateParameterFromObject(object value)
		{
			// The value must already be of type T. No conversion is attempted, so for example a
			// boxed int passed for a double parameter is rejected.
			if (value != null && !(value is T))
			{
				throw new ArgumentException("invalid parameter value specified");
			}

			// Null is refused only when T is a non-nullable value type.
			if (value == null && !IsNullable)
			{
				throw new PalInvalidOperationException("invalid parameter value (null) specified for " + this.name);
			}

			// Parameter value is validated.
			return new Parameter<T>(this, (T)value, true);
		}

		/// <summary>
		/// Create a non-public parameter from the given object.
		/// </summary>
		/// <param name="value"> the parameter value, 
		/// The type must match the actual parameter type.
		/// </param>
		/// <param name="validate"> Flag if parameter value range should be validated.
		/// </param>
		/// <returns>
		/// A generic parameter initialized with the given value.
		/// </returns>
		public IParameter CreateParameterFromObject(object value, bool validate)
		{
			if (value != null && !(value is T))
			{
				throw new ArgumentException("invalid parameter value specified");
			}

			if (value == null && !IsNullable)
			{
				throw new PalInvalidOperationException("invalid parameter value (null) specified for " + this.name);
			}

			// When validate is false, the parameter is created without checking the value against
			// this description.
			return new Parameter<T>(this, (T)value, validate);
		}

		/// <summary>
		/// Is parameter type nullable.
		/// </summary>
		private bool IsNullable
		{
			get
			{
				Type type = typeof(T);
				if (!type.IsValueType)
				{
					return true; // ref-type
				}

				if (Nullable.GetUnderlyingType(type) != null)
				{
					return true; // Nullable<T>
				}

				return false; // value-type
			}
		}
		#endregion

		#region IParameterDescriptionTPC<T,P> interface
		/// <summary>
		/// Creates the parameter from the given value.
		/// </summary>
		/// <param name="value">
		/// The parameter value.
		/// </param>
		/// <returns>
		/// A generic parameter initialized with the given value.
		/// </returns>
		public Parameter<T> CreateParameter(T value)
		{
			return new Parameter<T>(this, value);
		}

		/// <summary>
		/// Creates the parameter from quantity.
		/// </summary>
		/// <param name="value">
		/// The parameter value.
		/// </param>
		/// <returns>
		/// A quantity parameter initialized with the given value.
		/// </returns>
		public Parameter<double> CreateParameterFromQuantity(Quantity value)
		{
			// The Unit null test never fires, because the constructor requires a unit. In practice
			// only the T == double condition can reject the call.
			if (this.Unit == null || typeof(T) != typeof(double))
			{
				throw new PalInvalidOperationException("The parameter " + this.Name + " does not support Quantity values.");
			}

			// The value is stored in SI units, not in the parameter's display unit.
			return new Parameter<double>(this as ParameterDescription<double>, value.ValueSI);
		}
		#endregion

		#region IParameterDependency<T> interface
		/// <summary>
		/// Adds the property dependency.
		/// </summary>
		/// <param name="property">
		/// The parameter property.
		/// </param>
		/// <param name="dependency">
		/// The dependency.
		/// </param>
		public void AddPropertyDependency(ParameterProperty property, string dependency)
		{
			if (this.propertyDependancies == null)
			{
				// The list is created lazily, so descriptions without dependencies allocate
				// nothing.
				this.propertyDependancies = new SortedList<ParameterProperty, string>(3);
			}

			// Adding a property that already has a dependency replaces it instead of throwing.
			if (this.propertyDependancies.ContainsKey(property))
			{
				this.propertyDependancies[property] = dependency;
			}
			else
			{
				this.propertyDependancies.Add(property, dependency);
			}
		}

		/// <summary>
		/// Gets the property dependency.
		/// </summary>
		/// <param name="parameterProperty">The parameter property.</param>
		/// <returns></returns>
		public string GetPropertyDependency(ParameterProperty parameterProperty)
		{
			if (!HasPropertyDependency(parameterProperty))
			{
				// Returns null both when no dependency list exists yet and when the property has
				// no entry.
				return null;
			}

			return this.propertyDependancies[parameterProperty];
		}

		/// <summary>
		/// Determines whether the parameter has the specified property dependency.
		/// </summary>
		/// <param name="parameterProperty">The parameter property.</param>
		/// <returns>
		/// 	<c>true</c> if [has property dependency] [the specified parameter property]; otherwise, <c>false</c>.
		/// </returns>
		public bool HasPropertyDependency(ParameterProperty parameterProperty)
		{
			return this.propertyDependancies != null && this.propertyDependancies.ContainsKey(parameterProperty);
		}
		#endregion

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(); 
			builder.Append("[ParameterDescription: ");
			builder.Append(this.Name);
			builder.Append("]");
			return builder.ToString();
		}

		/// <summary>
		/// Compare if two floating point values are approximately equal.
		/// </summary>
		public static bool NearlyEqual(double a, double b)
		{
			// Equal if they are both close to zero.
			if (a * b == 0.0)
			{
				// When either operand is exactly zero, a relative difference would have nothing to
				// scale by, so an absolute threshold of 1e-26 is used instead.
				return Math.Abs(a - b) < 1e-26;
			}

			// Equal if they are within 1E-13 of each other.
			// Assumes that a and b have the same sign.
			var absSum = Math.Abs(a) + Math.Abs(b);
			// The relative difference is measured against the sum of magnitudes. For example, a =
			// 1.0 and b = 1.0 + 1e-14 give about 5e-15, which counts as equal. With opposite signs
			// the ratio is at least 1, so such values never compare equal.
			return Math.Abs(a - b) / (absSum) < 1e-13;
		}
	}
}
