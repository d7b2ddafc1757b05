namespace Telbezo.Palplus.SampleLibrary.TimingInformation 
{
    
    
    /// <summary>
    /// Within a sample, this Instruction specifies the robot-tool that needs to be changed, specified in the parameter "Tool".
    /// </summary>
    internal class ChangeToolInstruction : ActivityInstruction, IChangeToolInstruction {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeToolInstruction"/> class.
        /// </summary>
        public ChangeToolInstruction() : 
                base("ChangeTool") {
        }
        
        public string RequestedTool {
            get {
                // Reads the Tool parameter; a value that is not a MachineObjectReference yields an
                // empty string.
                Telbezo.Palplus.Base.MachineObjectReference objReference = ((Telbezo.Palplus.Base.ParameterFramework.IParameterContainer)(this.ActivityData)).GetParameter("Tool").Value as Telbezo.Palplus.Base.MachineObjectReference;
                if ((objReference != null)) {
                    return objReference.ObjectName;
                }
                return string.Empty;
            }
        }
    }
}
