/*
 * Receives framed messages from an IPalDataTransferStreamServer on a background task and publishes
 * each one through DataReceived. The task waits for a connection, reads chunks, removes the 0xF1
 * escapes and splits on unescaped 0xFF. After the link drops it restarts itself unless
 * CloseConnection was called. Messages completed before anyone subscribes are copied aside and
 * replayed to the first handler added.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer
{
  using System;
  using System.Collections.Generic;
  using System.IO;

  using Telbezo.Palplus.Integration.Driver.DataTransfer;
  using Telbezo.Palplus.PalPlusApi.Task;

  using NLog;

  internal class PalStreamTransferServer: IPalDataTransferServer<Stream>
  {
    #region Fields
    
    private const int READMESSAGETIMEOUT = 3000;
    private const int WAITINGFORCONNECTIONTIMEOUT = 5000;

    private const int BUFFERSIZE = 1024;

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private readonly IPalDataTransferStreamServer _server;

    private readonly byte[] _buffer;

    private bool _isRunning;

    private bool _isDisposed;

    private EventHandler<PalDataTransferEventArgs<Stream>> _dataReceivedHandler;

    #endregion
    #region Constructors

    public PalStreamTransferServer(IPalDataTransferStreamServer server): this(server, BUFFERSIZE)
    { }

    internal PalStreamTransferServer(IPalDataTransferStreamServer server, int bufferSize)
    {
      this._server = server;
      this._buffer = new byte[bufferSize];
      this.Name = server.Name;
    }
    
    #endregion
    #region Data

    private MemoryStream _received = new MemoryStream();

    private readonly List<Stream> _receivedStreams = new List<Stream>();

    private readonly object _lockObject = new object();

    #endregion
    #region IPalDataTransferServer<Stream> Implementation

    public void StartListening()
    {
      if (this._isDisposed)
      {
        throw new NotSupportedException("The server is disposed");
      }

      if (this._isRunning)
      {
        return;
      }

      // Set before the task starts, so a second call while running returns early; the restart at
      // the end clears it first to get past this check.
      this._isRunning = true;
      Task.Factory.StartNew
      (
        () =>
        {
          var connectionState = false;

          // Waiting repeats until a connection arrives or shutdown is requested; the read loop
          // below runs only while the transport reports a connection.
          while (this._isRunning && !connectionState)
          {
            connectionState = this._server.WaitForConnection(WAITINGFORCONNECTIONTIMEOUT);
            // In case we are supposed to shutdown we do not retry
            if (!this._isRunning)
            {
              break;
            }
          }

          
          this._received.SetLength(0);
          this._received.Position = 0;

          // Kept across reads, so an escape prefix at the end of one chunk still applies to the
          // first byte of the next.
          var isEscaped = false;

          Array.Clear(this._buffer, 0, this._buffer.Length);
          while (this._server.IsConnected)
          {
            var numberOfBytes = this._server.Read(READMESSAGETIMEOUT, this._buffer);
            // Zero or negative counts, such as a timed-out read, are skipped and the loop rechecks
            // IsConnected.
            if (numberOfBytes > 0)
            {
              for (var bufferPosition = 0; bufferPosition < numberOfBytes; bufferPosition++)
              {
                var currentByte = this._buffer[bufferPosition];
                
                if (isEscaped)
                {
                  this._received.WriteByte(currentByte);
                  isEscaped = false;
                }
                else
                {
                  // Decoding example: received 41 F1 FF FF keeps 41; F1 sets isEscaped and is
                  // dropped; the next FF is kept as data; the last FF ends the message, giving 41
                  // FF.
                  isEscaped = currentByte == 0xF1;
                  
                  // Control character and not escaped
                  if (currentByte == 0xFF && !isEscaped)
                  {
                    // There is something recorded
                    if (this._received.Length > 0)
                    {
                      this._received.Position = 0;

                      lock (this._lockObject)
                      {
                        // With no subscriber the message is copied out, because _received is
                        // disposed right after this block.
                        if (this._dataReceivedHandler == null)
                        {
                          var copyingStream = new MemoryStream();
                          int read;
                          var readBuffer = new byte[this._received.Length];
                          while ((read = this._received.Read(readBuffer, 0, readBuffer.Length)) > 0)
                          {
                            copyingStream.Write(readBuffer, 0, read);
                          }
                          this._receivedStreams.Add(copyingStream);
                        }
                        else
                        {
                          // Handlers get the live _received stream positioned at 0 and must read
                          // it before returning, since it is disposed afterward.
                          this._dataReceivedHandler?.Invoke(this, new PalDataTransferEventArgs<Stream> {Data = this._received});
                        }
                      }

                      this._received.Dispose();
                      this._received = new MemoryStream();
                    }
                  }
                  // All normal data but not an escape character
                  else if (!isEscaped)
                  {
                    this._received.WriteByte(currentByte);
                  }
                }
              }

              Array.Clear(this._buffer, 0, this._buffer.Length);
            }
          }

          try
          {
            this._server.Disconnect();
          }
          catch (InvalidOperationException ioe)
          {
            Logger.Info($"Could not disconnect server: {ioe.Message}");
          }

          // Start a new server in this process in case that we are still running
          if (this._isRunning)
          {
            this._isRunning = false;
            this.StartListening();
          }
        }
      );
    }

    public string Name { get; }

    public bool IsConnected => this._server.IsConnected;

    public event EventHandler<PalDataTransferEventArgs<Stream>> DataReceived
    {
      add
      {
        lock (this._lockObject)
        {
          // Replays buffered messages in order and disposes each, under the same lock the receive
          // loop uses, so no message is delivered twice or slips between the replay and new
          // arrivals.
          this._dataReceivedHandler += value;
          // Some messages where already received. They need to be transfered to the new subscriber now
          foreach (var receivedStream in this._receivedStreams)
          {
            receivedStream.Position = 0;
            this._dataReceivedHandler(this, new PalDataTransferEventArgs<Stream> {Data = receivedStream});
            // The stream is not needed anymore, dispose it
            receivedStream.Dispose();
          }
          this._receivedStreams.Clear();
        }
      }
      remove
      {
        if (this._dataReceivedHandler != null)
        {
          this._dataReceivedHandler -= value;
        }
      }
    }

    /// <summary>
    /// Clearing _isRunning first keeps the receive task from restarting after the disconnect; any
    /// exception from the transport is logged and swallowed.
    /// </summary>
    public void CloseConnection()
    {
      this._isRunning = false;
      try
      {
        this._server.Disconnect();
      }
      catch (Exception e)
      {
        Logger.Info($"Could not disconnect server: {e.Message}");
      }
    }


    #endregion
    #region Implementation of IDisposable

    public void Dispose()
    {
      if (this._isDisposed)
      {
        return;
      }

      this._isDisposed = true;

      this._server?.Dispose();

      this._receivedStreams.Clear();
    }

    #endregion
  }
}
