/*
 * Groups one object per instrument module: two cooled trays, a chromatograph, four injector ports,
 * a fiber conditioning port, a syringe, three wash stations, a rack, an agitator, a heatex
 * stirrer, an MHEAdapter entry and a water removal module. Every field starts as a new default
 * object, so none is null after construction.
 */
using System;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{

    public class TriPlusIIInstObjectData : ICloneable
    {

        #region ICloneable Members

        public Object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion

        // The instrument modules
        public CooledTrayModule PrimaryCooledTray_Module = new CooledTrayModule();
        public CooledTrayModule SecondaryCooledTray_Module = new CooledTrayModule();
        public ChromatographModule Chromatograph_Module = new ChromatographModule();
        /// <summary>
        /// Each InjectorModule starts with Type None, so ModuleID returns the bare ID until Type is
        /// set to Arrow or OC.
        /// </summary>
        public InjectorModule InjectorPortA_Module = new InjectorModule();
        public InjectorModule InjectorPortB_Module = new InjectorModule();
        public InjectorModule InjectorPortC_Module = new InjectorModule();
        public InjectorModule InjectorPortD_Module = new InjectorModule();
        public InjectorModule FiberConditioningPort_Module = new InjectorModule();
        public SyringeModule Syringe_Module = new SyringeModule();
        public WashStationModule PreWashStation_Module = new WashStationModule();
        public WashStationModule SolventStation_Module = new WashStationModule();
        public WashStationModule IntStandardStation_Module = new WashStationModule();
        public RackModule Rack_Module = new RackModule();
        public AgitatorModule Agitator_Module = new AgitatorModule();
        public HeatexStirrerModule HeatexStirrer_Module = new HeatexStirrerModule();
        /// <summary>
        /// Declared as the base Module, so its ModuleID always returns ID unchanged.
        /// </summary>
        public Module MHEAdapter_Module = new Module();
        public WaterRemovalModule WaterRemoval_Module = new WaterRemovalModule();
    }
}
