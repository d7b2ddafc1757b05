using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;

namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
	/// <summary>
	/// Class wrapper for updating parameters for a Robot Arm.
	/// </summary>
	/// <example>
	/// <code>
	/// var robotUpdateable = configService.GetUpdateableParameters(robot) as RobotArmUpdateable;
	/// <br/>
	/// if (null != robotUpdateable)
	/// <br/>
	/// {
	///		Quantity quantity = robotUpdateable.AccelerationFactor;
	///		quantity.Value = 1;
	///		robotUpdateable.AccelerationFactor = quantity;
	///		robotUpdateable.Save();
	/// }
	/// </code>
	/// </example>
	public class RobotArmUpdateable : UpdateableModule
	{
		/// <summary>
		/// Validates modul and collects updateable parameters
		/// </summary>
		protected override void ValidateAndInitializeParameters()
		{
			// Throws for modules without the IRobotArm capability, so Init fails for the wrong
			// module kind.
			if (!module.Definition.HasCapability("IRobotArm"))
			{
				throw new System.ArgumentException("Not an IRobotArm");
			}
			// Throws if the module's description lacks this parameter.
			RegisterWritableParameter("AccelerationFactor");
		}

		/// <summary>
		/// Gets or sets the value of the "Acceleration Factor" Parameter.
		/// A Quantity has a value with associated Unit {Unit = [-]}.
		/// </summary>
		public Quantity AccelerationFactor
		{
			get
			{
				// Null if the parameter was cleared by assigning null.
				return (Quantity)this["AccelerationFactor"];
			}
			set
			{
				this["AccelerationFactor"] = value;
			}
		}
	}
}
