/*
 * Typed view over a machine object's data for a temperature input event declared IDataPublisher.
 * Its only parameter is Temperature, stored as a double.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TemperatureInputEvent : MachineObjectData, IDataPublisher
    {
        public const string TypeName = "TemperatureInputEventDescription";
        internal TemperatureInputEvent(MachineObjectData dataObject) : base(dataObject) { }
        /// <summary>
        /// The base update object is converted to this class by ToModelObject. Because the method
        /// uses `new`, calls made through a MachineObjectData reference still reach the base method
        /// instead.
        /// </summary>
        public new TemperatureInputEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<TemperatureInputEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(TemperatureInputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        public ParameterAccessor<double> Temperature { get { return new ParameterAccessor<double>(this, "Temperature"); } }
    }
}
