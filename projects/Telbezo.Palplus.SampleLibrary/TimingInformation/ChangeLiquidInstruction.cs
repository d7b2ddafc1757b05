namespace Telbezo.Palplus.SampleLibrary.TimingInformation 
{
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base;
    
    
    /// <summary>
    /// Within a sample, this Instruction specifies the liquid that needs to be changed, specified in "LiquidName".
    /// </summary>
    internal class ChangeLiquidInstruction : SchedulingInstruction, IChangeLiquidInstruction {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeLiquidInstruction"/> class.
        /// </summary>
        /// <param name="call">call statement that raised this activity; used to determine task variable's resource instances</param>
        public ChangeLiquidInstruction(Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Call call, string liquidName) : 
                base("ChangeLiquid") {
            // Kept to resolve the resource instances of task variables for this activity.
            this.Call = call;
            this.LiquidName = liquidName;
        }
        
        protected Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Call Call {
            get;
            private set;
        }
        
        public string LiquidName {
            get;
            private set;
        }
        
        public override ISchedulingInstruction Clone() {
            // Shallow copy, so the clone shares the same Call instance.
            return ((ChangeLiquidInstruction)(this.MemberwiseClone()));
        }
    }
}
