using System.Globalization;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using Xunit;

namespace PalPlusControls.Tests
{
    public class MethodEditorTests
    {
        [Fact]
        public void MethodParametersAreCheckedAgainstTheirBoundsAndResetToTheirDefaults()
        {
            // A method parameter in millimetres; its bounds and default are kept in SI (metres).
            var depth = new ParameterViewModel(new ParameterFactory<double>
            {
                Unit = UnitPool.GetUnit("mm"), MinValue = 0.0, MaxValue = 0.1, DefaultValue = 0.01, HasBounds = true, HasDefault = true
            }.Create("InjectionDepth"));
            depth.SetInitialValue(new Quantity(20, "mm"));
            Assert.True(depth.CheckInputValue());
            Assert.False(depth.IsDirty);

            string change = null;
            depth.ParameterValueChanged += (s, e) => change = e.OldValue + "->" + e.NewValue;
            depth.Value = "150";
            Assert.False(depth.CheckInputValue());
            Assert.Equal("20->150", change);
            var invalid = new MethodEditorValidationResult(depth);
            Assert.Equal("InjectionDepth", invalid.ParameterName);
            Assert.Equal(150.0, invalid.CurrentValue);

            depth.Value = "deep";
            Assert.False(depth.CheckInputValue());

            depth.Value = "50";
            Assert.True(depth.CheckInputValue());
            Assert.True(depth.IsDirty);
            Assert.Equal(0.05, ((Quantity)depth.GetValue()).ValueSI, 9);

            depth.SetToDefault();
            Assert.Equal(10.0, (double)depth.Value, 9);

            var flush = new BooleanParameterViewModel(new ParameterFactory<bool> { DefaultValue = true, HasDefault = true }.Create("Flush"));
            flush.SetInitialValue(false);
            Assert.Equal(2, flush.EnumValues.Count());
            Assert.False((bool)flush.GetValue());
            flush.SetToDefault();
            Assert.True((bool)flush.GetValue());
        }

        [Fact]
        public void AMethodParameterWithAUnitAndNoBoundsShowsItsDefaultInItsUnitAndIsResetToIt()
        {
            // A depth in millimetres without bounds; its default is kept in SI (metres).
            var depth = new ParameterViewModel(new ParameterFactory<double>
            {
                Unit = UnitPool.GetUnit("mm"), DefaultValue = 0.01, HasDefault = true
            }.Create("InjectionDepth"));
            depth.SetInitialValue(new Quantity(20, "mm"));
            depth.SetToDefault();
            Assert.True(depth.IsDirty);

            // Not yet stored in the method: the default is shown in millimetres.
            depth.SetInitialValue(null);
            Assert.Equal("10", depth.Value);
            depth.SetToDefault();
            Assert.False(depth.IsDirty);
        }

        [Fact]
        public void AMethodParameterIsCheckedInTheCultureItIsSavedIn()
        {
            // A user whose culture writes a decimal comma and groups thousands with a point.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var volume = new ParameterViewModel(new ParameterFactory<double> { DefaultValue = 1.0, HasDefault = true }.Create("Volume"));
                volume.Value = "1.234,5";
                Assert.True(volume.CheckInputValue());
                Assert.Equal(1234.5, (double)volume.GetValue());

                // Not a number in this culture: refused, not accepted and then failing when it is saved.
                volume.Value = "1,234.5";
                Assert.False(volume.CheckInputValue());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
