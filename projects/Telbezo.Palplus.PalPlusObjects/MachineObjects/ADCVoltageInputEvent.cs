/*
 * Wraps a machine object's stored data in a typed view with two parameters, an integer ADC reading
 * and a voltage. Each parameter is reached through a fixed parameter-name string.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class ADCVoltageInputEvent : MachineObjectData
    {
        public const string TypeName = "ADCVoltageInputEventDescription";
        internal ADCVoltageInputEvent(MachineObjectData dataObject) : base(dataObject) { }
        public new ADCVoltageInputEvent CreateUpdateObject() { return base.CreateUpdateObject().ToModelObject<ADCVoltageInputEvent>(); }
        private static ModelObjectAttribute Metadata { get { return (ModelObjectAttribute)(typeof(ADCVoltageInputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]); } }
        
        /// <summary>
        /// Each read builds a new accessor tied to this object and the string key. Changing the
        /// string changes which parameter is reached; renaming the property does not.
        /// </summary>
        public ParameterAccessor<int> ADCValue { get { return new ParameterAccessor<int>(this, "ADCValue"); } }
        public ParameterAccessor<double> Voltage { get { return new ParameterAccessor<double>(this, "Voltage"); } }
    }
}
