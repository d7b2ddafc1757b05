using System;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Controls.Base.Parameter;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Xunit;

namespace PalPlusControls.Tests
{
    public class ToolConfigurationTests
    {
        [Fact]
        public void ToolConfigurationOffersTheSyringeTypesAndSavesTheChosenOne()
        {
            IServiceFactory robot = Robot.Open();
            IMachineDataService data = robot.GetService<IMachineDataService>();
            // A second syringe type the liquid tool LS1 can take.
            var other = MachineObjectReference.FromObject("SyringeTypeLiquidD7_57Description", "Syringe100uL", Guid.NewGuid());
            data.CreateMachineObject(other);
            IMachineObjectData tool = data.GetMachineObjects(MachineObjectReference.FromCapability("ITool"), ParameterFragment.Package, true).Single(t => t.Name == "LS1");
            // The driver sets this when an arm holds the tool (LS1 is in the left arm).
            var configuration = new ToolUpdateConfiguration(tool.GetReference().Address) { IsToolInHead = true };

            var toolControl = new ToolUpdateSourceViewModel();
            toolControl.ControlConfiguration = Robot.Packet(robot, configuration).CreateConfiguration<ToolUpdateConfiguration>();

            Assert.True(toolControl.IsSyringeTool);
            Assert.False(toolControl.IsReadOnly);
            Assert.Equal(new[] { "Syringe100uL", "Syringe10uL" }, toolControl.Syringes.Select(s => s.Name).OrderBy(n => n));
            Assert.Equal("Syringe10uL", toolControl.SelectedSyringe.Name);

            toolControl.SelectedSyringe = toolControl.Syringes.OfType<Syringe>().Single(s => s.Name == "Syringe100uL");
            var saved = Robot.Wire(((ControlConfiguration)toolControl.ControlConfiguration).SaveResult()).CreateConfiguration<ToolUpdateConfiguration>();
            Assert.Equal(tool.GetReference().Address, saved.Tool);
            Assert.Equal(other.ObjectId, MachineObjectReference.FromAddress(saved.NewSyringe).ObjectId);
        }

        [Fact]
        public void ToolParametersGiveBackTheirValues()
        {
            var flag = new BooleanSyringeParameterViewModel(new ParameterFactory<bool>().Create("Flag"));
            flag.SetInitialValue(true);
            Assert.Equal(true, flag.GetValue());

            IServiceFactory robot = Robot.Open();
            IMachineDataService data = robot.GetService<IMachineDataService>();
            IMachineObjectData tool = data.GetMachineObjects(MachineObjectReference.FromCapability("ITool"), ParameterFragment.Package, true).Single(t => t.Name == "LS1");
            IParameter syringe = tool.Parameters.First(p => p.ParameterDescription.ValueType == typeof(MachineObjectReference));
            var choice = new MachineObjectParameterViewModel(syringe.ParameterDescription, data);
            object seen = null;
            choice.PropertyChanged += (sender, e) => seen = choice.ParameterValue;
            choice.ParameterValue = choice.EnumValues.Last();
            Assert.Same(choice.EnumValues.Last(), seen);
        }
    }
}
