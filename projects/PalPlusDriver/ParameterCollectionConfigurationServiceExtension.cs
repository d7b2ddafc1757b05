using Telbezo.Palplus.Integration.Driver.Implementation.Configuration;

namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Defines extension methods to ParameterCollection to set/get a sample position
	/// </summary>
	public static class ParameterCollectionConfigurationServiceExtension
	{
		/// <summary>
		/// Sets position of a associated sample of desired type. 
		/// </summary>
		/// <param name="parameters">The ParameterCollection to be set.</param>
		/// <param name="position">The position to be set.</param>
		public static void SetLocation(this ParameterCollection parameters, ISamplePosition position)
		{
			// The position is stored both as an object and as the "sampleRack"/"sampleIndex"
			// values that GetLocation reads back.
			parameters.SampleLocation = position;
			// Dereferences position, so a null position throws.
			parameters.SetValue("sampleRack", position.TrayAddress);
			parameters.SetValue("sampleIndex", position.Index);
		}

		/// <summary>
		/// Gets position of a associated sample of desired type. 
		/// </summary>
		/// <param name="parameters">The ParameterCollection to query.</param>
		/// <param name="configurationService">The <see cref="IPalPlusConfigurationService"/> to use.</param>
		/// <returns>The position from this <see cref="ParameterCollection"/>.</returns>
		public static ISamplePosition GetLocation(this ParameterCollection parameters, IPalPlusConfigurationService configurationService)
		{
			// With no "sampleRack" value stored the method returns null and never reads the index.
			var location = parameters.GetValue<System.Uri>("sampleRack");
			if (location == null)
			{
				return null;
			}

			var index = parameters.GetValue<int>("sampleIndex");
			// Requires the concrete PalPlusConfigurationBaseService; any other implementation
			// fails the cast.
			return ((PalPlusConfigurationBaseService)configurationService).GetVial(location, index);
		}
	}
}
