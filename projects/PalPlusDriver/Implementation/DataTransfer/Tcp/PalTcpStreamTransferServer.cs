/*
 * Server transport over TCP for one peer at a time. The constructor binds a listener on every
 * local interface, and WaitForConnection accepts one client and keeps its NetworkStream. Read
 * returns chunks with a wait bound and carries an unfinished read over to the next call. Dispose
 * stops the listener and closes any accepted client.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.Tcp
{
  using System;
  using System.Net;
  using System.Net.Sockets;

  using Telbezo.Palplus.Integration.Driver.DataTransfer;

  /// <summary>
  /// Defines a TCP server that communicates via stream buffers
  /// </summary>
  public class PalTcpStreamTransferServer: IPalDataTransferStreamServer
  {
    #region Constants and Fields

    /// <summary>
    /// The listener
    /// </summary>
    private readonly TcpListener _listener;

    /// <summary>
    /// The tcp client for the server
    /// </summary>
    private TcpClient _server;

    /// <summary>
    /// The current read operation
    /// </summary>
    private IAsyncResult _currentReadOperation;

    /// <summary>
    /// The buffer the current read operation writes into
    /// </summary>
    private byte[] _currentReadBuffer;

    private NetworkStream _networkStream;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="PalTcpStreamTransferServer"/> class
    /// </summary>
    /// <param name="port">
    /// </param>
    public PalTcpStreamTransferServer(int port)
    {
      this._listener = new TcpListener(IPAddress.Any, port);
      this._listener.Start();
      this.Name = this._listener.LocalEndpoint.ToString();
    }

    #endregion

    #region Implement IDisposable

    public void Dispose()
    {
      this._listener.Stop();
      this._listener.Server.Close();
      if (this._server != null)
      {
        this._server.Client?.Close();
        this._server.Client = null;
        this._server.Close();
        this._server = null;
      }
      GC.Collect();
    }

    #endregion
    public string Name { get; }

    /// <summary>
    /// Gets a value indicating whether IsConnected
    /// </summary>
    public bool IsConnected
    {
      get
      {
        if (this._server == null)
        {
          return false;
        }

        try
        {
          // Check to see if there is data or if the connection is closed
          return !this._server.Client.Poll(1, SelectMode.SelectRead) || this._server.Client.Available > 0;
        }
        catch (Exception ex)
        {
          /* Something went wrong */
          return false;
        }
      }
    }

    /// <summary>
    /// The disconnect.
    /// </summary>
    public void Disconnect()
    {
      this._server.Close();
    }

    /// <summary>
    /// Waits for a connection to a client
    /// </summary>
    /// <param name="timeout">Not used; the call blocks until a client connects</param>
    /// <returns>Returns true once connected to a client</returns>
    public bool WaitForConnection(int timeout)
    {
      // Blocks until a peer connects and ignores timeout, so it never returns false; a later call
      // replaces the previous client.
      this._server = this._listener.AcceptTcpClient();
      this._networkStream = this._server.GetStream();
      return true;
    }

    /// <summary>
    /// Reads a buffer of data from the transfer mechanism, timing out after the specified timeout
    /// </summary>
    /// <param name="buffer">The buffer to populate</param>
    /// <param name="timeout">The timeout for the read, in milliseconds</param>
    /// <returns>Returns the number of bytes read or -1 if timed out</returns>
    public int Read(int timeout, byte[] buffer)
    {
      try
      {
        // A read that timed out is not cancelled; it stays pending, and the next call waits on it
        // again instead of starting a second read.
        if (this._currentReadOperation == null)
        {
          this._currentReadBuffer = buffer;
          this._currentReadOperation = this._networkStream.BeginRead(buffer, 0, buffer.Length, null, null);
        }

        if (this._currentReadOperation.AsyncWaitHandle.WaitOne(timeout))
        {
          var bytesRead = this._networkStream.EndRead(this._currentReadOperation);
          this._currentReadOperation = null;
          // The pending read filled the array given when it started; if this call passed another
          // array, at most its length is copied across, for example 512 of 1024 bytes read.
          if (!ReferenceEquals(this._currentReadBuffer, buffer))
          {
            bytesRead = Math.Min(bytesRead, buffer.Length);
            Buffer.BlockCopy(this._currentReadBuffer, 0, buffer, 0, bytesRead);
          }

          this._currentReadBuffer = null;

          return bytesRead;
        }
      }
      catch (Exception)
      {
        // After an error the pending read is forgotten, so the next call starts a new one; -1
        // reports both errors and timeouts.
        this._currentReadOperation = null;
        return -1;
      }

      return -1;
    }

    public int ReadByte()
    {
      // Waits at most 100 ms for a byte; a timeout or other error returns -1.
      this._networkStream.ReadTimeout = 100;
      try
      {
        return this._networkStream.ReadByte();
      }
      catch (Exception)
      {
        return -1;
      }
    }
  }
}
