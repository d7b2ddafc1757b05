using System;
using System.Linq;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens.JobExecution
{
    /// <summary>
    /// Maintains file information about script in USB Flash disk.
    /// </summary>
    public class ScriptInfo
    {
        /// <summary>
        /// Is the file existing or not.
        /// </summary>
        private bool isScriptExisting;

        /// <summary>
        /// Initializes a new instance of the ScriptInfo class.
        /// </summary>
        /// <param name="scriptName">Script File name</param>
        public ScriptInfo(string scriptName)
        {
            // A null or empty name throws an ArgumentNullException, even though the name is empty
            // and not null.
            if (string.IsNullOrEmpty(scriptName))
            {
                throw new ArgumentNullException("scriptName");
            }

            this.IsNameValid = true;
            // Any dot makes the name invalid: "abc" has one part and is valid, while "abc.txt"
            // splits into two parts and is not.
            if (scriptName.Split('.').Count() > 1)
            {
                this.IsNameValid = false;
            }

            this.ScriptName = scriptName;
        }
     
        /// <summary>
        /// Gets or sets a value indicating whether the file is selected by user for importing.
        /// </summary>
        public bool IsSelected { get; set; }
      
        /// <summary>
        /// Gets or sets a value indicating whether existing a script with same name exist in machine.
        /// </summary>
        public bool IsNameExisting { get; set; }
      
        /// <summary>
        /// Gets a value indicating whether filename is valid. Different platforms has different constrains for a valid file name.
        /// </summary>
        public bool IsNameValid { get; private set; }
      
        /// <summary>
        /// Gets script file name.
        /// </summary>
        public string ScriptName { get; private set; }
    }
}
