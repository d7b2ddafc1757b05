namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    /// <summary>
    /// Represnts the way that the task controll uses to show itself and it's the components if the tool
    /// </summary>
    public enum ToolMode
    {
        /// <summary>
        /// In Smart mode, it extends the Old Mode, that mean that shows the input and output samples and the Set Method Button. In addiction it shows
        /// all instruction editors for each one of the tool's parameters.
        /// </summary>
        Smart,

        /// <summary>
        /// In ToolMenu mode, the task control gives to the user the ability to interact only with Input and Output Samples and to tune the tool
        /// by pressing the Set Method Button.
        /// </summary>
        Old,

        /// <summary>
        /// in ToolParameterList mode, the task control gives to the user the ability to intercat with all instruction editors that each one of 
        /// the tool's parameters has. Note that does not show input and out puput samples.
        /// </summary>
        ParameterList
    }
}
