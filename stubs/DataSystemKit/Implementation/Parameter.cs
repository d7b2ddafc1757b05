// Stand-in for the data system's driver kit: a parameter of a command.
namespace Dionex.Chromeleon.DDK.Implementation
{
    public class Parameter : IParameter
    {
        internal Parameter(string name, object dataType)
        {
            Name = name;
            DataType = dataType;
        }

        public string Name { get; }

        /// <summary>The parameter's type (<see cref="TypeInt"/> or <see cref="TypeDouble"/>).</summary>
        public object DataType { get; internal set; }
    }
}
