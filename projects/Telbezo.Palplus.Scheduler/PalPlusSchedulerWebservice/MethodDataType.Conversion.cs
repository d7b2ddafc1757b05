using System.IO;
using System.Text;
using Telbezo.Palplus.Scheduler.JobExecution;

namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice
{
    /// <summary>
    /// Creates the wire form of a stored method.
    /// </summary>
    public partial class MethodDataType
    {
        /// <summary>
        /// Creates the wire form of the method: the method document and the definition of its script.
        /// </summary>
        public static MethodDataType FromMethodDescription(MethodDescription methodDescription)
        {
            if (methodDescription == null)
            {
                return null;
            }

            var script = methodDescription.ScriptDescription;
            using (var stream = new MemoryStream())
            {
                MethodDescription.ToXml(stream, methodDescription);
                return new MethodDataType
                {
                    name = methodDescription.Name,
                    scriptName = script.DisplayName ?? script.Name,
                    Script = script.Document != null ? script.Document.ToString() : null,
                    Method = Encoding.UTF8.GetString(stream.ToArray())
                };
            }
        }
    }
}
