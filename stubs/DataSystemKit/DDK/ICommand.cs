// Stand-in for the data system's driver kit: a command of a device.
namespace Dionex.Chromeleon.DDK
{
    /// <summary>A command of a device; the data system raises <see cref="OnCommand"/> when a program or user runs it.</summary>
    public interface ICommand
    {
        string Name { get; }

        /// <summary>The device the command belongs to.</summary>
        IDevice Owner { get; }

        /// <summary>The command's parameter of that name, or null.</summary>
        IParameter FindParameter(string name);

        event CommandEventHandler OnCommand;
    }
}
