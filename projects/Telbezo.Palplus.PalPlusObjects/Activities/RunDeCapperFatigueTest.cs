/*
 * Typed wrapper for a RunDeCapperFatigueTest activity with a MachineObjectReference Target and two
 * int parameters, Test and Iterations. Each property returns a fresh accessor keyed by its own
 * name.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "RunDeCapperFatigueTest")]
    public class RunDeCapperFatigueTest : ActivityData
    {
        internal RunDeCapperFatigueTest(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public RunDeCapperFatigueTest()
            : base()
        {
        }

        #region Accesors
        public static String TypeName
        {
            get
            {
                return Metadata.Name;
            }
        }        
        
        private static ModelObjectAttribute Metadata
        {
            get
            {
                return Attribute.GetCustomAttribute(typeof(RunDeCapperFatigueTest), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> Target
        {
            get
            {
                return new ParameterAccessor<MachineObjectReference>(this, "Target");
            }
        }
		
        public ParameterAccessor<int> Test
        {
            get
            {
                // Test is a bare int. No list of allowed values is defined or checked here.
                return new ParameterAccessor<int>(this, "Test");
            }
        }
		
        public ParameterAccessor<int> Iterations
        {
            get
            {
                // Iterations is not checked in this class, so zero or negative counts reach the
                // accessor unchanged.
                return new ParameterAccessor<int>(this, "Iterations");
            }
        }
		
        #endregion
    }
}
