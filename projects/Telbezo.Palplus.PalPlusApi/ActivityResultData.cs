using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// The result of an executed activity: the values of the output parameters, and the runtime error if the
	/// activity failed.
	/// </summary>
	public class ActivityResultData : IActivityResultData
	{
		/// <summary>
		/// The descriptions of the returned parameters.
		/// </summary>
		private sealed class OutputDescriptions : ParameterDescriptionContainerBase
		{
			private readonly string name;

			internal OutputDescriptions(string name, IEnumerable<IParameterDescription> descriptions)
			{
				this.name = name;
				foreach (var description in descriptions)
				{
					AddParameterDescription(description);
				}
			}

			public override string DescriptionName
			{
				get { return name; }
			}
		}

		private readonly IActivityDescriptionData activityDescription;
		private readonly OutputDescriptions descriptions;
		private readonly ParameterStore parameters = new ParameterStore();

		/// <summary>
		/// Initializes a result without output values.
		/// </summary>
		/// <param name="activityDescription">The description of the executed activity.</param>
		/// <param name="runtimeError">The error of a failed activity, null if the activity succeeded.</param>
		public ActivityResultData(IActivityDescriptionData activityDescription, PalActivityRuntimeError runtimeError)
			: this(activityDescription, runtimeError, null)
		{
		}

		/// <summary>
		/// Initializes a result.
		/// </summary>
		/// <param name="activityDescription">The description of the executed activity.</param>
		/// <param name="runtimeError">The error of a failed activity, null if the activity succeeded.</param>
		/// <param name="outputParameters">The returned parameters; those not among the output parameter
		/// descriptions of the activity are described by their own description.</param>
		public ActivityResultData(IActivityDescriptionData activityDescription, PalActivityRuntimeError runtimeError, IEnumerable<IParameter> outputParameters)
		{
			this.activityDescription = activityDescription;
			RuntimeError = runtimeError;
			var outputs = outputParameters == null ? new List<IParameter>() : outputParameters.ToList();
			var outputDescriptions = activityDescription != null ? activityDescription.OutputParameterDescriptions.ToList() : new List<IParameterDescription>();
			outputDescriptions.AddRange(outputs.Select(p => p.ParameterDescription).Where(d => d != null && outputDescriptions.All(o => o.Name != d.Name)));
			descriptions = new OutputDescriptions(activityDescription != null ? activityDescription.ActivityName : string.Empty, outputDescriptions);
			foreach (var parameter in outputs)
			{
				parameters.SetParameter(parameter);
			}
		}

		public IActivityDescriptionData ActivityDescription
		{
			get { return activityDescription; }
		}

		/// <summary>
		/// The error of a failed activity, null if the activity succeeded.
		/// </summary>
		public PalActivityRuntimeError RuntimeError { get; private set; }

		/// <summary>
		/// Gets a returned parameter.
		/// </summary>
		/// <param name="parameterName">The name of the parameter.</param>
		/// <param name="throwIfMissing">If false, null is returned for a parameter that was not returned.</param>
		public IParameter GetParameter(string parameterName, bool throwIfMissing)
		{
			if (!throwIfMissing && (string.IsNullOrEmpty(parameterName) || parameters.Parameters.All(p => p.Name != parameterName)))
			{
				return null;
			}
			return GetParameter(parameterName);
		}

		#region IParameterContainer

		public string Name
		{
			get { return descriptions.DescriptionName; }
		}

		public IParameterDescriptionContainer DescriptionContainer
		{
			get { return descriptions; }
		}

		public IEnumerable<IParameter> Parameters
		{
			get { return parameters.Parameters; }
		}

		public IParameter GetParameter(string parameterName)
		{
			return parameters.GetParameter(descriptions, parameterName);
		}

		public void SetParameter(IParameter parameter)
		{
			parameters.SetParameter(parameter);
		}

		public Parameter<T> GetParameter<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
		{
			return parameters.GetParameter<T>(descriptions, parameterName);
		}

		public bool TryGetValue<T>(string parameterName, out T value) where T : IComparable<T>, IEquatable<T>
		{
			return parameters.TryGetValue(descriptions, parameterName, out value);
		}

		public T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
		{
			return parameters.GetValue<T>(descriptions, parameterName);
		}

		public object GetValue(string parameterName)
		{
			return parameters.GetValue(descriptions, parameterName);
		}

		public Quantity GetQuantity(string parameterName)
		{
			return parameters.GetQuantity(descriptions, parameterName);
		}

		public bool TryGetQuantity(string parameterName, out Quantity quantity)
		{
			return parameters.TryGetQuantity(descriptions, parameterName, out quantity);
		}

		public void SetValue(string parameterName, object value)
		{
			parameters.SetValue(descriptions, parameterName, value);
		}

		public void SetQuantity(string parameterName, Quantity value)
		{
			parameters.SetQuantity(descriptions, parameterName, value);
		}

		public void SetValue<T>(string parameterName, T value) where T : IComparable<T>, IEquatable<T>
		{
			parameters.SetValue(descriptions, parameterName, value);
		}

		#endregion
	}
}
