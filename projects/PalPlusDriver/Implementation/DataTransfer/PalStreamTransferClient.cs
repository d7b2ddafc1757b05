/*
 * Sends queued streams to a remote endpoint through an IPalDataTransferStreamClient and reconnects
 * whenever the link drops. TransferData only enqueues, and a background loop started by
 * StartConnecting alternates between connecting and draining the queue. Each message is escaped
 * with 0xF1 and ends with 0xFF, so PalStreamTransferServer can split the byte stream back into
 * messages. When the loop ends, a continuation closes the connection and raises ConnectionClosed
 * with a reason.
 */
namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Threading;

  using Telbezo.Palplus.Integration.Driver.DataTransfer;
  using Telbezo.Palplus.PalPlusApi.Task;

  public class PalStreamTransferClient : IPalDataTransferClient<Stream>
  {
    #region Fields

    private const int CHECKMESSAGESLEEPTIME = 3000;

    /// <summary>
    /// Passed to Connect on every attempt. WRITETIMEOUT bounds each chunk write and is also the
    /// idle sleep while the queue is empty.
    /// </summary>
    private const int CONNECTIONTIMEOUT = 15000;
    private const int WRITETIMEOUT = 3000;
    private const int BUFFERSIZE = 1024;

    private readonly IPalDataTransferStreamClient _client;

    private readonly byte[] _buffer;

    private bool _isRunning;

    #endregion
    #region Constructors

    public PalStreamTransferClient(IPalDataTransferStreamClient client): this(client, BUFFERSIZE)
    { }

    internal PalStreamTransferClient(IPalDataTransferStreamClient client, int bufferSize)
    {
      this._client = client;
      this._buffer = new byte[bufferSize];
      this.Name = client.Name;
    }

    #endregion
    
    #region Messages

    private readonly Queue<Stream> _messages = new Queue<Stream>();

    private readonly object _lockObject = new object();

    #endregion
    #region IPalDataTransferClient<Stream> Implementation

    public void StartConnecting()
    {
      if (this._client.IsConnected)
      {
        return;
      }

      Task.Factory.StartNew
      (
        () =>
        {
          this._isRunning = true;
          
          while (this._isRunning)
          {
            // Verbinden
            this.ConnectingToServer();
            // Senden
            this.SendingDataToServer();
          }
        }
      ).ContinueWith(x =>
                    {
                      // Wenn die Verbindung geschlossen ist

                      // Fehlerautomatik
                      var closedReason = EConnectionClosedReason.ClientClosed;
                      // A failed task reports Error; otherwise a loop that ended while _isRunning
                      // was still set reports ServerClosed, and one stopped through
                      // CloseConnection reports ClientClosed.
                      if (x.Failed)
                      {
                        closedReason = EConnectionClosedReason.Error;
                      }
                      else if(this._isRunning)
                      {
                        closedReason = EConnectionClosedReason.ServerClosed;
                      }

                      // Schließen
                      this.CloseConnection();
                      // Auslösen
                      this.ConnectionClosed?.Invoke(this, new PalDataTransferEventArgs<EConnectionClosedReason> {Data = closedReason});
                    });
    }

    // der Name des anderen Stroms
    public string Name { get; }

    public bool IsConnected => this._client != null && this._client.IsConnected;

    // Nachrichten speichern bis sie Verbunden sind
    // Nachricht kommt einfach an die gemeinsame Queue ran

    public void TransferData(Stream data) // Methode zum Ablegen in die Queue
    {
      lock (this._lockObject)
      {
        this._messages.Enqueue(data);
      }
    }

    public event EventHandler<PalDataTransferEventArgs<EConnectionClosedReason>> ConnectionClosed;

    public event EventHandler<PalDataTransferEventArgs<Stream>> DataSent;

    /// <summary>
    /// Clearing _isRunning ends the connect retries and the outer loop; the send loop ends because
    /// disconnecting makes IsConnected false.
    /// </summary>
    public void CloseConnection()
    {
      this._isRunning = false;
      if (this._client.IsConnected)
      {
        this._client.Disconnect();
      }
    }

    #endregion
    #region Network Operations

    private void ConnectingToServer()
    {
      while (!this.IsConnected && this._isRunning)
      {
        this._client.Connect(CONNECTIONTIMEOUT);
      }
    }

    private void SendingDataToServer()
    {
      while (this.IsConnected)
      {
        var hasNextMessage = false;

        lock (this._lockObject)
        {
          hasNextMessage = this._messages.Any();
        }

        // The head is peeked, not dequeued, so a message interrupted mid-send stays queued and is
        // resent from its start after reconnecting, because Position is reset to 0.
        if (hasNextMessage)
        {
          Stream nextMessage;

          lock (this._lockObject)
          {
            nextMessage = this._messages.Peek();
          }
          
          nextMessage.Position = 0;

          // Holds a data byte that did not fit after its 0xF1 prefix at the end of the buffer; it
          // is written first in the next chunk.
          byte? previousByte = null;
          var hasBufferCapacity = true;

          while (hasBufferCapacity)
          {
            var bufferPosition = 0;

            for (; bufferPosition < this._buffer.Length; bufferPosition++)
            {
              if (previousByte != null)
              {
                this._buffer[bufferPosition] = previousByte.Value;
                previousByte = null;
              }
              else
              {
                var read = nextMessage.ReadByte();
                
                // End of message: 0xFF terminates the frame, the message leaves the queue and
                // DataSent fires, all before this last chunk is written. bufferPosition is bumped
                // so the count passed to Write includes the terminator.
                if (read == -1)
                {
                  this._buffer[bufferPosition] = 0xFF;
                  lock (this._lockObject)
                  {
                    this._messages.Dequeue();
                  }
                  this.DataSent?.Invoke(this, new PalDataTransferEventArgs<Stream> {Data = nextMessage});

                  hasBufferCapacity = false;
                  bufferPosition++;
                  break;
                }

                var currentByte = (byte)read;

                // Data bytes equal to 0xF1 or 0xFF get a 0xF1 prefix, so message 41 FF goes out as
                // 41 F1 FF FF. If the prefix lands in the last slot, for example index 1023 of
                // 1024, the byte waits in previousByte and the full buffer is sent.
                if (currentByte == 0xF1 || currentByte == 0xFF)
                {
                  this._buffer[bufferPosition] = 0xF1;
                  bufferPosition++;

                  if (bufferPosition >= this._buffer.Length)
                  {
                    previousByte = currentByte;
                    break;
                  }
                }

                this._buffer[bufferPosition] = currentByte;
              }
            }

            // A failed or timed-out write disconnects, which ends this loop through IsConnected
            // and sends the outer loop back to connecting.
            if (!this._client.Write(WRITETIMEOUT, this._buffer, bufferPosition))
            {
              if (this.IsConnected)
              {
                this._client.Disconnect();
              }
              hasBufferCapacity = false;
            }

            Array.Clear(this._buffer, 0, this._buffer.Length);
          }
        }
        else
        {
          Thread.Sleep(WRITETIMEOUT);
        }
      }
    }
    #endregion
    #region Implement IDisposable

    public void Dispose()
    {
      this._client?.Dispose();
    }

    #endregion
  }
}
