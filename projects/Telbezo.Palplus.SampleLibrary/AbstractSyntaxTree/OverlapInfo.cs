/*
 * Plain data holder carrying an overlap token and two variable names, attached to a Call.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal class OverlapInfo
    {
        public OverlapToken OverlapToken { get; set; }

        public string TimeVariableName { get; set; }

        public string MaxTimeVariableName { get; set; }
    }
}
