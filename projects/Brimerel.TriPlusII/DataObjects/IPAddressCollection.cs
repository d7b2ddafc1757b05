/*
 * Wraps an array of IP address strings, which stays null until assigned, and clones through
 * GenericUtilities.
 */
using System;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.DataObjects
{
    /// <summary>
    /// Container class for IP Address collection.
    /// </summary>
    public class IPAddressCollection : ICloneable
    {
        public String[] IPAddresses = null;

        #region ICloneable Members

        public object Clone()
        {
            return GenericUtilities.Clone(this);
        }

        #endregion
    }
}
