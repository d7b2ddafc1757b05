namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Names of parameters, capabilities and description name parts used by the tool tracking.
	/// </summary>
	internal static class ParametersNames
	{
		internal const string ToolMountingState = "ToolMountingState";
		internal const string HasSmartInterface = "HasSmartInterface";
		internal const string IRobotArm = "IRobotArm";
		internal const string IParkSlot = "IParkSlot";
		internal const string IToolControl = "IToolControl";
		internal const string ToolControl = "ToolControl";
		internal const string ToolControlRsi = "ToolControlRsi";
		internal const string AdapterControl = "AdapterControl";
	}
}
