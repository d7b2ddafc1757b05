// Stand-in for the data system's driver kit: the sampler's Volume and Position properties and its Inject command.
using System;
using System.Threading;

namespace Dionex.Chromeleon.DDK.Implementation
{
    /// <summary>
    /// The injection symbols of a sampler device: the Volume and Position properties and the
    /// Inject command with the parameters Position, Volume and Blank (1 = blank injection).
    /// The host runs <see cref="Inject"/> and waits for the driver's
    /// <see cref="NotifyInjectResponse"/> with <see cref="WaitForInjectResponse"/>.
    /// </summary>
    public class InjectHandler : IInjectHandler
    {
        private readonly Device m_Owner;
        private readonly Parameter m_PositionParameter;
        private readonly Parameter m_VolumeParameter;
        private readonly ManualResetEvent m_InjectResponse = new ManualResetEvent(false);

        internal InjectHandler(Device owner, TypeDouble volumeType, TypeInt positionType)
        {
            m_Owner = owner;
            VolumeProperty = new DoubleProperty(owner, "Volume", "Injection volume", volumeType);
            PositionProperty = new IntProperty(owner, "Position", "Vial position", positionType);
            m_PositionParameter = new Parameter("Position", positionType);
            m_VolumeParameter = new Parameter("Volume", volumeType);
            InjectCommand = new Command(owner, "Inject", m_PositionParameter, m_VolumeParameter, new Parameter("Blank", new TypeInt(0, 1)));
        }

        public DoubleProperty VolumeProperty { get; }

        public IntProperty PositionProperty { get; }

        public Command InjectCommand { get; }

        IDoubleProperty IInjectHandler.VolumeProperty
        {
            get { return VolumeProperty; }
        }

        IIntProperty IInjectHandler.PositionProperty
        {
            get { return PositionProperty; }
        }

        ICommand IInjectHandler.InjectCommand
        {
            get { return InjectCommand; }
        }

        public void NotifyInjectResponse()
        {
            m_Owner.Kit.WriteLog(string.Format("[kit] {0}: injected", m_Owner.Name));
            m_InjectResponse.Set();
        }

        public void UpdateDataTypes(ITypeDouble volumeType, ITypeInt positionType)
        {
            VolumeProperty.DataType = (TypeDouble)volumeType;
            m_VolumeParameter.DataType = volumeType;
            PositionProperty.DataType = (TypeInt)positionType;
            m_PositionParameter.DataType = positionType;
        }

        /// <summary>Runs the Inject command; the injection counts as done when the driver notifies its response.</summary>
        public void Inject()
        {
            m_InjectResponse.Reset();
            InjectCommand.Invoke();
        }

        /// <summary>Waits until the driver notified the response of the last <see cref="Inject"/>; false on timeout.</summary>
        public bool WaitForInjectResponse(TimeSpan timeout)
        {
            return m_InjectResponse.WaitOne(timeout);
        }
    }
}
