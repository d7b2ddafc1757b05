using System;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// This class only holds parameters. Execution happens in the GLS controller, so setting a
    /// value here moves nothing by itself.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ApproachObject")]
    public class ApproachObject : Implementation.Objects.Activities.Activity
    {
        public ApproachObject(Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession) { }
        internal ApproachObject(PalPlusApi.ActivityData dataObject) : base(dataObject) { }
        /// <summary>
        /// Approaches a target
        /// </summary>
        public ApproachObject() { }

        #region Type
        public new static string TypeName { get { return "ApproachObject"; } }
        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reads the DriverModelObject attribute declared on this class; indexing with [0]
                // relies on that attribute being present.
                return typeof(ApproachObject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }
        #endregion Type


        #region Parameters
        /// <summary>
        /// The unique identifier of the module to collide with.
        /// 
        /// Note: In manual execution mode, add any target module to your workspace before you wish to collide with it to prevent unintended operation of the device.
        /// 
        /// Note: For a target which does not support the ModuleGeometry capability and is not a standard COTS module such as Teflon Load Port or DiScao Container, update its geometry first by selecting it and using the "Update Collision Geometry" function.
        /// 
        /// Note: If a module is moved, the collision check must be repeated to keep the correct position updated.
        ///     Task&gt; ApproachObject
        /// </summary>
        public IModuleReference Target 
        {
            get
            {
                 IModuleReference value;
                 if(TryGetValue("Target", out value))
                    return  value;
                 return null;
            }
            set { this["Target"] = value; }
        } 
        public IParameterDefinition Target_Definition 
        {   
            get { return Definition.GetParameterDefinition("Target"); }
        }/// <summary>
        /// The slot object number the Robot should approach.
        ///     Note: Please note that 0 can be used to approach the container, but cannot be defined by the parameter itself
        /// </summary>
        public int? Index 
        {
            get
            {
                 int value;
                 if(TryGetValue("Index", out value))
                    return  value;
                 else 
                    return null;
            }
            set { this["Index"] = value; }
        } 
        public IParameterDefinition Index_Definition 
        {   
            get { return Definition.GetParameterDefinition("Index"); }
        }/// <summary>
        /// Valid only for the DiSCao cryo container. Open the cannister cover during approach
        /// </summary>
        public bool? OpenCoverPlate 
        {
            get
            {
                 bool value;
                 if(TryGetValue("OpenCoverPlate", out value))
                    return  value;
                 else 
                    return null;
            }
            set { this["OpenCoverPlate"] = value; }
        } 
        public IParameterDefinition OpenCoverPlate_Definition 
        {   
            get { return Definition.GetParameterDefinition("OpenCoverPlate"); }
        }
        /// <summary>
        /// MotionFactor is null until it is set. Its unit travels inside the Quantity value.
        /// </summary>
        public Entities.Quantity MotionFactor 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("MotionFactor", out value))
                    return  value;
                 return null;
            }
            set { this["MotionFactor"] = value; }
        } 
        public IParameterDefinition MotionFactor_Definition 
        {   
            get { return Definition.GetParameterDefinition("MotionFactor"); }
        }public MotionOptionOptions MotionOption_Enum
        {
            // This parses MotionOption through its string form. If MotionOption is unset, the
            // empty string makes Enum.Parse throw. A number that is not a declared member, such as
            // 3, is parsed without error and gives an undefined enum value.
            get { return (MotionOptionOptions)Enum.Parse(typeof(MotionOptionOptions), MotionOption.ToString());}
            // The setter stores the enum as its integer value, so MotionOption and
            // MotionOption_Enum always share one backing entry.
            set { MotionOption = (int)value;}
        }
        /// <summary>
        /// The values 1, 2 and 4 are powers of two, but the enum has no Flags attribute, so
        /// combined values such as 3 have no name.
        /// </summary>
        public enum MotionOptionOptions : int { Vel = 1, Acc = 2, VelAcc = 4 }
        public int? MotionOption 
        {
            get
            {
                 int value;
                 if(TryGetValue("MotionOption", out value))
                    return  value;
                 else 
                    return null;
            }
            set { this["MotionOption"] = value; }
        } 
        public IParameterDefinition MotionOption_Definition 
        {   
            get { return Definition.GetParameterDefinition("MotionOption"); }
        }
        /// <summary>
        /// OffsetX, OffsetY and OffsetZ are independent of each other; any of them may be null when
        /// unset.
        /// </summary>
        public Entities.Quantity OffsetX 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("OffsetX", out value))
                    return  value;
                 return null;
            }
            set { this["OffsetX"] = value; }
        } 
        public IParameterDefinition OffsetX_Definition 
        {   
            get { return Definition.GetParameterDefinition("OffsetX"); }
        }
        public Entities.Quantity OffsetY 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("OffsetY", out value))
                    return  value;
                 return null;
            }
            set { this["OffsetY"] = value; }
        } 
        public IParameterDefinition OffsetY_Definition 
        {   
            get { return Definition.GetParameterDefinition("OffsetY"); }
        }
        public Entities.Quantity OffsetZ 
        {
            get
            {
                 Entities.Quantity value;
                 if(TryGetValue("OffsetZ", out value))
                    return  value;
                 return null;
            }
            set { this["OffsetZ"] = value; }
        } 
        public IParameterDefinition OffsetZ_Definition 
        {   
            get { return Definition.GetParameterDefinition("OffsetZ"); }
        }
        #endregion Parameters

        //GLS executes in GLSController
  }
}
