// Stand-in for the data system's driver kit: a command of a device; running it calls the driver's handler.
using System.Collections.Generic;

namespace Dionex.Chromeleon.DDK.Implementation
{
    public class Command : ICommand
    {
        private readonly Device m_Owner;
        private readonly List<Parameter> m_Parameters;

        internal Command(Device owner, string name, params Parameter[] parameters)
        {
            m_Owner = owner;
            Name = name;
            m_Parameters = new List<Parameter>(parameters);
        }

        public string Name { get; }

        public IDevice Owner
        {
            get { return m_Owner; }
        }

        public IReadOnlyList<Parameter> Parameters
        {
            get { return m_Parameters; }
        }

        public event CommandEventHandler OnCommand;

        public IParameter FindParameter(string name)
        {
            return m_Parameters.Find(it => it.Name == name);
        }

        /// <summary>Runs the command: the driver's handler is called.</summary>
        public void Invoke()
        {
            m_Owner.Kit.WriteLog(string.Format("[kit] command {0}.{1}", m_Owner.Name, Name));
            OnCommand?.Invoke(new CommandEventArgs(this));
        }
    }
}
