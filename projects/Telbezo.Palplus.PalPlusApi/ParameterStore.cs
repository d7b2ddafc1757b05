using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The parameter values of a machine object, an activity or an activity result, keyed by parameter name.
	/// Reads of parameters that have no value fall back to the default of their description; new parameters are
	/// created by their description. Access is serialized, because data logging updates values from other threads.
	/// </summary>
	internal sealed class ParameterStore
	{
		private readonly Dictionary<string, IParameter> parameters = new Dictionary<string, IParameter>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// A snapshot of the parameters that have a value.
		/// </summary>
		public IEnumerable<IParameter> Parameters
		{
			get
			{
				lock (parameters)
				{
					return parameters.Values.ToList();
				}
			}
		}

		/// <summary>
		/// Replaces or adds a parameter under its name.
		/// </summary>
		public void SetParameter(IParameter parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}
			lock (parameters)
			{
				parameters[parameter.Name] = parameter;
			}
		}

		/// <summary>
		/// Removes all parameters that the description does not describe (all of them if there is no description).
		/// </summary>
		public void RemoveUndescribed(IParameterDescriptionContainer descriptions)
		{
			lock (parameters)
			{
				foreach (var name in parameters.Keys.ToList())
				{
					if (descriptions == null || !descriptions.HasParameter(name))
					{
						parameters.Remove(name);
					}
				}
			}
		}

		/// <summary>
		/// Gets a parameter. A described parameter without a value but with a default gets a parameter holding the default.
		/// </summary>
		public IParameter GetParameter(IParameterDescriptionContainer descriptions, string parameterName)
		{
			lock (parameters)
			{
				Materialize(descriptions, parameterName);
				return ParameterContainerUtility.GetParameter(parameters, parameterName);
			}
		}

		/// <summary>
		/// Gets a typed parameter. A described parameter without a value but with a default gets a parameter holding the default.
		/// </summary>
		public Parameter<T> GetParameter<T>(IParameterDescriptionContainer descriptions, string parameterName)
			where T : IComparable<T>, IEquatable<T>
		{
			lock (parameters)
			{
				Materialize(descriptions, parameterName);
				return ParameterContainerUtility.GetParameter<T>(parameters, parameterName);
			}
		}

		public bool TryGetValue<T>(IParameterDescriptionContainer descriptions, string parameterName, out T value)
			where T : IComparable<T>, IEquatable<T>
		{
			lock (parameters)
			{
				if (descriptions == null || string.IsNullOrEmpty(parameterName) || !descriptions.HasParameter(parameterName)
					|| descriptions.GetParameterDescription(parameterName).ValueType != typeof(T))
				{
					value = default(T);
					return false;
				}
				return ParameterContainerUtility.TryGetValue<T>(descriptions, parameters, parameterName, out value);
			}
		}

		public T GetValue<T>(IParameterDescriptionContainer descriptions, string parameterName)
			where T : IComparable<T>, IEquatable<T>
		{
			lock (parameters)
			{
				return ParameterContainerUtility.GetValue<T>(Check(descriptions), parameters, parameterName);
			}
		}

		public object GetValue(IParameterDescriptionContainer descriptions, string parameterName)
		{
			lock (parameters)
			{
				return ParameterContainerUtility.GetValue(Check(descriptions), parameters, parameterName);
			}
		}

		public Quantity GetQuantity(IParameterDescriptionContainer descriptions, string parameterName)
		{
			lock (parameters)
			{
				return ParameterContainerUtility.GetQuantity(Check(descriptions), parameters, parameterName);
			}
		}

		public bool TryGetQuantity(IParameterDescriptionContainer descriptions, string parameterName, out Quantity quantity)
		{
			lock (parameters)
			{
				if (descriptions == null || string.IsNullOrEmpty(parameterName) || !descriptions.HasParameter(parameterName)
					|| descriptions.GetParameterDescription(parameterName).ValueType != typeof(double))
				{
					quantity = default(Quantity);
					return false;
				}
				return ParameterContainerUtility.TryGetQuantity(descriptions, parameters, parameterName, out quantity);
			}
		}

		public void SetValue(IParameterDescriptionContainer descriptions, string parameterName, object value)
		{
			lock (parameters)
			{
				ParameterContainerUtility.SetValue(Check(descriptions), parameters, parameterName, value);
			}
		}

		public void SetValue<T>(IParameterDescriptionContainer descriptions, string parameterName, T value)
			where T : IComparable<T>, IEquatable<T>
		{
			lock (parameters)
			{
				ParameterContainerUtility.SetValue<T>(Check(descriptions), parameters, parameterName, value);
			}
		}

		public void SetQuantity(IParameterDescriptionContainer descriptions, string parameterName, Quantity value)
		{
			lock (parameters)
			{
				ParameterContainerUtility.SetQuantity(Check(descriptions), parameters, parameterName, value);
			}
		}

		public bool IsSet(IParameterDescriptionContainer descriptions, string parameterName)
		{
			lock (parameters)
			{
				return ParameterContainerUtility.IsSet(Check(descriptions), parameters, parameterName);
			}
		}

		/// <summary>
		/// Copies the parameters into a new store; each copy is created by its description, so changing the copy
		/// leaves this store unchanged.
		/// </summary>
		public ParameterStore Clone()
		{
			var clone = new ParameterStore();
			foreach (var parameter in Parameters)
			{
				clone.SetParameter(parameter.ParameterDescription != null
					? parameter.ParameterDescription.CreateParameterFromObject(parameter.Value)
					: parameter);
			}
			return clone;
		}

		/// <summary>
		/// Attaches the descriptions to parameters read from XML (which carry only a name and a value). Parameters
		/// that are not described, or whose type does not match their description, are dropped.
		/// </summary>
		public void CompleteDeserialization(IParameterDescriptionContainer descriptions)
		{
			lock (parameters)
			{
				foreach (var parameter in parameters.Values.ToList())
				{
					if (parameter.ParameterDescription != null)
					{
						continue;
					}
					var partial = parameter as IPartialSerialized;
					try
					{
						if (partial == null || descriptions == null || !descriptions.HasParameter(parameter.Name))
						{
							throw new PalInvalidResourceException(string.Format("The parameter '{0}' is not described.", parameter.Name));
						}
						partial.CompleteDeserialization(new object[] { descriptions.GetParameterDescription(parameter.Name) });
					}
					catch (Exception)
					{
						parameters.Remove(parameter.Name);
					}
				}
			}
		}

		/// <summary>
		/// Adds a parameter holding the default for a described parameter that has no value.
		/// </summary>
		private void Materialize(IParameterDescriptionContainer descriptions, string parameterName)
		{
			if (descriptions == null || string.IsNullOrEmpty(parameterName) || parameters.ContainsKey(parameterName)
				|| !descriptions.HasParameter(parameterName))
			{
				return;
			}
			var description = descriptions.GetParameterDescription(parameterName);
			if (description.HasDefault)
			{
				parameters[parameterName] = description.CreateParameterFromObject(description.DefaultValue);
			}
		}

		private static IParameterDescriptionContainer Check(IParameterDescriptionContainer descriptions)
		{
			if (descriptions == null)
			{
				throw new PalInvalidOperationException("The description of the object is not available.");
			}
			return descriptions;
		}
	}
}
