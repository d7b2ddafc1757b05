/*
 * Contract for an instrument link that opens, closes, sends and receives raw bytes.
 */
namespace Brimerel.GCMS.IO
{
    public interface IInstIO
    {
        bool IsConnected { get; }
        void Open();
        void Close();
        bool Send(byte[] data);
        byte[] Receive(int size);
    }
}
