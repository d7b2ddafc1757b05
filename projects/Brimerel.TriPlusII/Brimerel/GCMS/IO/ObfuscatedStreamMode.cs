/*
 * Enum with two values that selects read or write direction.
 */
using System.IO.Ports;

namespace Brimerel.GCMS.IO 
{
    public enum ObfuscatedStreamMode
    {
        Read,
        Write    
    }
     
}
