using Telbezo.Palplus.Base.Units;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class UnitsTests
    {
        [Fact]
        public void ConvertsBetweenUnitsOfOneFamily()
        {
            Assert.Equal(10.0, new Quantity(36, "km/h").ValueIn("m/s"), 9);
            Assert.Equal(250.0, Quantity.Parse("0.25 m").ValueIn("mm"), 9);
            Assert.Equal(1.0, new Quantity(1, "C/s").ValueIn("K/s"), 9);
        }

        [Fact]
        public void MultiplicationAndDivisionComposeUnits()
        {
            Quantity speed = new Quantity(10, "mm") / new Quantity(2, "s");
            Assert.Equal(5.0, speed.ValueIn("mm/s"), 9);

            Quantity force = new Quantity(2, "kg") * new Quantity(3, "m/s2");
            Assert.Equal(6.0, force.ValueIn("N"), 9);
        }

        [Fact]
        public void AddingIncompatibleUnitsFails()
        {
            Assert.ThrowsAny<System.Exception>(() => new Quantity(1, "mm") + new Quantity(1, "s"));
        }
    }
}
