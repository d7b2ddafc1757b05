using System.Net;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// IPv4 address helpers.
    /// </summary>
    public static class IPAddressExtensions
    {
        /// <summary>
        /// True when both IPv4 addresses lie in the same subnet of the given mask.
        /// </summary>
        public static bool IsInSameSubnet(this IPAddress address, IPAddress otherAddress, IPAddress subnetMask)
        {
            byte[] first = address.GetAddressBytes();
            byte[] second = otherAddress.GetAddressBytes();
            byte[] mask = subnetMask.GetAddressBytes();
            if (first.Length != mask.Length || second.Length != mask.Length)
            {
                return false;
            }

            for (int i = 0; i < mask.Length; i++)
            {
                if ((first[i] & mask[i]) != (second[i] & mask[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
