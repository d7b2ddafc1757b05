using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
	/// <summary>
	/// Class wrapper for updating parameters for an ITemperatureControl.
	/// </summary>
	/// <example>
	/// <code>
	/// var temperatureUpdateable = configService.GetUpdateableParameters(temperature) as ITemperatureControlUpdateable;
	/// <br/>
	/// if (null != temperatureUpdateable)
	/// <br/>
	/// {
	///		Quantity quantity = temperatureUpdateable.StandbyTemperature;
	///		quantity.Value = 30;
	///		temperatureUpdateable.StandbyTemperature = quantity;
	///		temperatureUpdateable.Save();
	/// }
	/// </code>
	/// </example>
	public class ITemperatureControlUpdateable : UpdateableModule
	{
		/// <summary>
		/// Validates modul and collects updateable parameters
		/// </summary>
		protected override void ValidateAndInitializeParameters()
		{
			// Throws for modules lacking the ITemperatureControl capability.
			if (!this.module.Definition.HasCapability("ITemperatureControl"))
			{
				throw new System.ArgumentException("Not an ITemperatureControl");
			}
			// Only the standby temperature can be changed through this wrapper.
			this.RegisterWritableParameter("StandbyTemperature");
		}

		/// <summary>
		/// Gets or sets the value of the "Standby Temperature" Parameter.
		/// A Quantity has a value with associated Unit {Unit = [°C]}.
		/// </summary>
		public Quantity StandbyTemperature
		{
			get
			{
				return (Quantity)this["StandbyTemperature"];
			}
			set
			{
				this["StandbyTemperature"] = value;
			}
		}
	}
}
