/*
 * Typed wrapper for a DeliverLiquidDilutor activity. It exposes one MachineObjectReference
 * (Dilutor), four doubles (Volume, the aspirate and dispense flow rates and an aspirate pull-up
 * delay) and two int ports. Each property returns a new ParameterAccessor keyed by a string equal
 * to its own name, so all reads and writes go through the accessor and not through fields of this
 * class, which holds none.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "DeliverLiquidDilutor")]
    public class DeliverLiquidDilutor : ActivityData
    {
        /// <summary>
        /// Internal overload that passes an already built ActivityData to the base. The public
        /// constructor below creates a fresh one instead.
        /// </summary>
        internal DeliverLiquidDilutor(ActivityData dataObject)
            : base(dataObject)
        {
        }

        public DeliverLiquidDilutor()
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
                return Attribute.GetCustomAttribute(typeof(DeliverLiquidDilutor), typeof(ModelObjectAttribute)) as ModelObjectAttribute;
            }
        }
		
        public ParameterAccessor<MachineObjectReference> Dilutor
        {
            get
            {
                // Only the Dilutor reference is an object reference; the other parameters in this
                // class are numbers.
                return new ParameterAccessor<MachineObjectReference>(this, "Dilutor");
            }
        }
		
        public ParameterAccessor<double> Volume
        {
            get
            {
                return new ParameterAccessor<double>(this, "Volume");
            }
        }
		
        public ParameterAccessor<double> AspirateFlowRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspirateFlowRate");
            }
        }
		
        public ParameterAccessor<double> AspiratePullupDelay
        {
            get
            {
                return new ParameterAccessor<double>(this, "AspiratePullupDelay");
            }
        }
		
        public ParameterAccessor<double> DispenseFlowRate
        {
            get
            {
                return new ParameterAccessor<double>(this, "DispenseFlowRate");
            }
        }
		
        public ParameterAccessor<int> SolventPort
        {
            get
            {
                // SolventPort and DeliveryPort are plain ints. Nothing in this class checks their
                // range, so zero or negative values pass through unchanged to whatever reads the
                // parameter.
                return new ParameterAccessor<int>(this, "SolventPort");
            }
        }
		
        public ParameterAccessor<int> DeliveryPort
        {
            get
            {
                return new ParameterAccessor<int>(this, "DeliveryPort");
            }
        }
		
        #endregion
    }
}
