/*
 * Serves one inbound named-pipe client, waiting for its connection and reading its bytes through
 * asynchronous begin/end calls that are polled with a timeout. A call that times out leaves its
 * wait or read pending in a field, and the next call picks that same operation up instead of
 * starting another. Disconnect replaces the pipe with a new one of the same name so another client
 * can connect, while Dispose closes it without replacement.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using Telbezo.Palplus.Integration.Driver.DataTransfer;

namespace Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.NamedPipe
{
    /// <summary>
    /// Steht für einen Server in einer stream verbindung.
    /// </summary>
    internal class PalNamedPipeStreamTransferServer : IPalDataTransferStreamServer
    {
        /// <summary>
        /// Only Dispose and Disconnect take this lock, around closing and replacing _server.
        /// </summary>
        private readonly object _lockObject = new object();

        internal PalNamedPipeStreamTransferServer(string pipeName)
        {
            Name = pipeName;

            _server = CreateServer(pipeName);

        }

        private static NamedPipeServerStream CreateServer(string pipeName)
        {
            PipeSecurity pipeSecurity = new PipeSecurity();
            // The only access rule lets the account running this process read and write the pipe.
            pipeSecurity.AddAccessRule(new PipeAccessRule(WindowsIdentity.GetCurrent().User, PipeAccessRights.ReadWrite, System.Security.AccessControl.AccessControlType.Allow));

            // Inbound only, at most one instance, byte mode; Asynchronous is needed for the Begin
            // calls used below.
            return new NamedPipeServerStream(pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 4096, 4096, pipeSecurity);
        }

        public void Dispose()
        {
            lock (_lockObject)
            {
                _server.Close();
                _server.Dispose();
                _server = null;

                GC.Collect();
            }
        }

        public bool WaitForConnection(int timeout)
        {
            try
            {
                // A wait left pending by a timed-out call is resumed rather than started again.
                if (_currentBeginWaitForConnection == null)
                {
                    _currentBeginWaitForConnection = _server.BeginWaitForConnection(null, null);
                }

                // If the timeout (milliseconds) passes, false is returned and the wait stays
                // pending.
                if (_currentBeginWaitForConnection.AsyncWaitHandle.WaitOne(timeout))
                {
                    _server.EndWaitForConnection(_currentBeginWaitForConnection);
                    _currentBeginWaitForConnection = null;
                    return true;
                }
            }
            catch (Exception)
            {
                // Any failure drops the pending wait, so the next call begins a fresh one.
                _currentBeginWaitForConnection = null;
                return false;
            }
            return false;
        }

        public string Name { get; }

        /// <summary>
        /// Gibt an, ob der Client am Server angemeldet ist.
        /// </summary>
        public bool IsConnected => _server != null && _server.IsConnected;

        public void Disconnect()
        {
            lock (_lockObject)
            {
                _server.Close();
                _server.Dispose();
                _server = null;

                GC.Collect();

                // The new instance under the same name lets WaitForConnection accept the next
                // client.
                _server = CreateServer(Name);
            }
        }

        /// <summary>
        /// Liest die Daten im Stream.
        /// </summary>
        /// <returns>Wenn ein Verbindung zu Stande gekommen ist und Daten gelesen wurden, wird die Anzahl der gelesenen Bytes zurückgegeben, sonst ist das Ergebnis -1.</returns>
        public int Read(int timeout, byte[] buffer)
        {
            try
            {
                // A read still pending from a timed-out call keeps filling that call's buffer,
                // kept in _currentReadBuffer.
                if (_currentReadOperation == null)
                {
                    _currentReadBuffer = buffer;
                    _currentReadOperation = _server.BeginRead(buffer, 0, buffer.Length, null, null);
                }
                if (_currentReadOperation.AsyncWaitHandle.WaitOne(timeout))
                {
                    int i = _server.EndRead(_currentReadOperation);
                    _currentReadOperation = null;
                    // Example: an 8192-byte buffer was pending, 6000 bytes arrive, the caller now
                    // passes 4096 bytes; i becomes 4096, those are copied and 1904 are dropped.
                    if (!ReferenceEquals(_currentReadBuffer, buffer))
                    {
                        i = Math.Min(i, buffer.Length);
                        Buffer.BlockCopy(_currentReadBuffer, 0, buffer, 0, i);
                    }
                    _currentReadBuffer = null;
                    return i;
                }
            }
            catch (Exception)
            {
                _currentReadOperation = null;
                return -1;
            }
            // On timeout the read stays pending for the next call.
            return -1;
        }

        private NamedPipeServerStream _server;
        /// <summary>
        /// Null means no operation pending.
        /// </summary>
        private IAsyncResult _currentReadOperation;
        private byte[] _currentReadBuffer;
        private IAsyncResult _currentBeginWaitForConnection;
    }
}
