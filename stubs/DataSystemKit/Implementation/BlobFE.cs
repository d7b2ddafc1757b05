// Stand-in for the data system's driver kit: a data blob that a method editor stored with a program.
namespace Dionex.Chromeleon.DDK.Implementation
{
    /// <summary>A keyed block of bytes stored with a program (<see cref="Symbols.IRunContext.BlobData"/>).</summary>
    public class BlobFE
    {
        private readonly string m_Key;
        private readonly byte[] m_Data;

        public BlobFE(string key, byte[] data)
        {
            m_Key = key;
            m_Data = data;
        }

        public string Key()
        {
            return m_Key;
        }

        public byte[] Data()
        {
            return m_Data;
        }
    }
}
