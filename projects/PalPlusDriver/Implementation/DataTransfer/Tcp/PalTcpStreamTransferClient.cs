/*
 * Client transport over TCP. Connect opens a new TcpClient to the stored host and port and keeps
 * its NetworkStream. Write sends one chunk and waits at most the given time, and IsConnected
 * probes the socket for a closed peer. Close clears the TcpClient, so IsConnected and Name report
 * no connection until Connect succeeds again.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.Tcp
{
  using System;
  using System.Net.Sockets;

  using Telbezo.Palplus.Integration.Driver.DataTransfer;

  using NLog;

  /// <summary>
  /// Defines a TCP client that communicates via stream buffers
  /// </summary>
  internal class PalTcpStreamTransferClient: IPalDataTransferStreamClient
  {
    #region Fields

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The hostname to connect to
    /// </summary>
    private readonly string _hostname;

    /// <summary>
    /// The port number to connect to
    /// </summary>
    private readonly int _port;

    /// <summary>
    /// The tcp client for the server
    /// </summary>
    private TcpClient _client;

    /// <summary>
    /// The current write operation
    /// </summary>
    private IAsyncResult _currentWriteOperation;

    private NetworkStream _networkStream;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="PalTcpStreamTransferClient"/> class
    /// </summary>
    /// <param name="port">
    /// </param>
    public PalTcpStreamTransferClient(string hostname, int port)
    {
      this._hostname = hostname;
      this._port = port;
      // An unconnected placeholder, so IsConnected and Name work before the first Connect; each
      // Connect replaces it.
      this._client = new TcpClient();
    }

    #endregion

    #region Implement IDisposable

    /// <summary>
    /// Closes only the underlying socket; the NetworkStream and the TcpClient itself are left for
    /// Close.
    /// </summary>
    public void Dispose()
    {
      this._client?.Client.Close();
    }

    #endregion

    /// <summary>
    /// Null once Close has cleared _client; PalStreamTransferClient reads this in its constructor,
    /// before any Connect.
    /// </summary>
    public string Name
    {
      get
      {
        return this._client?.Client?.RemoteEndPoint?.ToString();
      }
    }

    /// <summary>
    /// Gets a value indicating whether IsConnected
    /// </summary>
    public bool IsConnected
    {
      get
      {
        try
        {
          var s = this._client?.Client;

          if (s != null && s.Connected)
          {
            /* As per the documentation on Poll:
            * When passing SelectMode.SelectRead as a parameter to the Poll method it will return 
            * -either- true if Socket.Listen(Int32) has been called and a connection is pending;
            * -or- true if data is available for reading; 
            * -or- true if the connection has been closed, reset, or terminated; 
            * otherwise, returns false
            */

            // Detect if client disconnected
            if (s.Poll(0, SelectMode.SelectRead))
            {
              byte[] buff = new byte[1];
              if (s.Receive(buff, SocketFlags.Peek) == 0)
              {
                // Client disconnected
                return false;
              }
              else
              {
                return true;
              }
            }

            return true;
          }
          else
          {
            return false;
          }
        }
        catch
        {
          return false;
        }
      }
    }

    /// <summary>
    /// The disconnect.
    /// </summary>
    public void Disconnect()
    {
      this.Close();
    }

    /// <summary>
    /// Writes a byte of data to the transfer mechanism
    /// </summary>
    /// <param name="value">The value to write</param>
    public void WriteByte(byte value)
    {
      // Requires a successful Connect; before that _networkStream is null.
      this._networkStream.WriteByte(value);
    }

    /// <summary>
    /// Writes a buffer of data to the transfer mechanism, timing out after the timeout
    /// </summary>
    /// <param name="timeout">The timeout for writing, in milliseconds</param>
    /// <param name="buffer">The buffer to send</param>
    /// <param name="bytesToWrite">The number of bytes to write from the buffer</param>
    /// <returns>Returns true if write was successful, false if timed out</returns>
    public bool Write(int timeout, byte[] buffer, int bytesToWrite)
    {
      try
      {
        // On timeout, false is returned and the started write is left running, and
        // PalStreamTransferClient then disconnects. Before the first Connect, the null stream
        // throws and the catch returns false.
        this._currentWriteOperation = this._networkStream.BeginWrite(buffer, 0, bytesToWrite, null, null);

        if (this._currentWriteOperation.AsyncWaitHandle.WaitOne(timeout))
        {
          this._networkStream.EndWrite(this._currentWriteOperation);
          return true;
        }

        return false;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Attempts to connect to the server
    /// </summary>
    /// <param name="timeout">Not used; the connection attempt uses the socket's own timeout</param>
    /// <returns>True if connected successfully, otherwise false</returns>
    public bool Connect(int timeout)
    {
      try
      {
        // The timeout argument is ignored: the TcpClient constructor connects synchronously and
        // signals failure by SocketException, which is logged and reported as false so the caller
        // retries.
        this._client = new TcpClient(this._hostname, this._port);
        this._networkStream = this._client.GetStream();
      }
      catch (SocketException)
      {
        Logger.Info("Connecting to server reached time out.");

        return false;
      }

      return true;
    }

    /// <summary>
    /// Closes the connection with the other end.
    /// </summary>
    public void Close()
    {
      // Setting _client to null makes IsConnected false and Name null, and a later Dispose does
      // nothing further.
      this._networkStream?.Close();
      this._client?.Close();
      this._client = null;
    }

    /// <summary>
    /// The flush.
    /// </summary>
    public void Flush()
    {
    }
  }
}
