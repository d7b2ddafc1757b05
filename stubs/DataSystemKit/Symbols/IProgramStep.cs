// Stand-in for the data system's driver kit: one step of a program (a command, a property assignment or a broadcast).
namespace Dionex.Chromeleon.Symbols
{
    public interface IProgramStep
    {
    }
}
