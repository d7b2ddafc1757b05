using System.Xml.Serialization;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice
{
    /// <summary>
    /// A quantity on the wire: the value in its unit and the unit symbol.
    /// </summary>
    [XmlType(Namespace = WireXml.Namespace)]
    public class QuantityValueType
    {
        [XmlAttribute("value")]
        public double Value { get; set; }

        [XmlAttribute("unit")]
        public string Unit { get; set; }

        /// <summary>
        /// Creates the wire form of a quantity.
        /// </summary>
        public static QuantityValueType FromQuantity(Quantity quantity)
        {
            var unit = quantity.Unit ?? UnitPool.NoUnit;
            return new QuantityValueType { Value = quantity.ValueUnit, Unit = unit.UnitSymbol };
        }

        /// <summary>
        /// Creates the quantity of this wire form.
        /// </summary>
        public Quantity ToQuantity()
        {
            return new Quantity(Value, UnitPool.GetUnit(Unit ?? string.Empty));
        }
    }
}
