/*
 * Carries instrument traffic over a TCP connection to a fixed address and port. Open connects and
 * caches the network stream, Send and Receive use that stream, and Close tears it down. Open,
 * Close and Send lock on the instance while Receive does not, so a reader can block in Receive
 * while another thread sends.
 */
namespace Brimerel.GCMS.IO
{
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Net.Sockets;

    public class TCPInstIO : IInstIO
    {
        private TcpClient m_tcpClient;
        private NetworkStream m_stream;

        public TCPInstIO(IPAddress address, int port)
        {
            this.IPAddress = address;
            this.Port = port;
        }

        public void Close()
        {
            lock (this)
            {
                if (this.m_stream != null)
                {
                    this.m_stream.Flush();
                    // Close waits up to 10000 ms for unsent data before shutting the stream.
                    this.m_stream.Close(0x2710);
                }
                if ((this.m_tcpClient != null) && this.m_tcpClient.Connected)
                {
                    this.m_tcpClient.Close();
                }
                // Both fields are cleared even when the client had already disconnected, so
                // IsConnected reports false afterwards.
                this.m_tcpClient = null;
                this.m_stream = null;
            }
        }

        public void Open()
        {
            lock (this)
            {
                try
                {
                    this.m_tcpClient = new TcpClient();
                    // Disabling Nagle buffering sends short commands immediately, and a receive
                    // timeout of 0 makes reads wait indefinitely.
                    this.m_tcpClient.NoDelay = true;
                    this.m_tcpClient.ReceiveTimeout = 0;
                    this.m_tcpClient.Connect(this.IPAddress, this.Port);
                    this.m_stream = this.m_tcpClient.GetStream();
                }
                catch
                {
                    // Partial setup is undone and the fields cleared before the exception is
                    // rethrown.
                    if (this.m_stream != null)
                    {
                        this.m_stream.Close();
                    }
                    if ((this.m_tcpClient != null) && this.m_tcpClient.Connected)
                    {
                        this.m_tcpClient.Close();
                    }
                    this.m_tcpClient = null;
                    this.m_stream = null;
                    throw;
                }
            }
        }

        public byte[] Receive(int size)
        {
            byte[] buffer = new byte[size];
            int offset = 0;
            while (offset < size)
            {
                int bytesRead = this.m_stream.Read(buffer, offset, size - offset);
                if (bytesRead == 0)
                {
                    // Zero bytes means the peer closed the connection; the bytes read so far are
                    // discarded and null is returned. A size of 8 read as 5 and then 3 bytes
                    // returns the full buffer.
                    return null;
                }
                offset += bytesRead;
            }
            return buffer;
        }

        public bool Send(byte[] data)
        {
            lock (this)
            {
                // Any failure, including a call before Open or a null array, is logged and
                // reported as false rather than thrown.
                try
                {
                    this.m_stream.Write(data, 0, data.Length);
                    return true;
                }
                catch (Exception exception)
                {
                    Trace.WriteLine("TCPInstIO: Error sending data - " + exception.Message);
                }
            }
            return false;
        }

        public bool IsConnected
        {
            get
            {
                return ((this.m_tcpClient != null) && this.m_tcpClient.Connected);
            }
        }

        public IPAddress IPAddress { get; set; }

        public int Port { get; set; }
    }
}
