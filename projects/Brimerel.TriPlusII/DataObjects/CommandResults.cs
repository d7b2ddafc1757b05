using System;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{
    /// <summary>
    /// The Results class for the injector command
    /// </summary>
    public class CommandResults : ICloneable
    {
        // The command result
        public String Result = "";

        // The command message
        public String Message = "";

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }
}
