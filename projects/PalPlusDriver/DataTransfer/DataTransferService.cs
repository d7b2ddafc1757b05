/*
 * Declares the contracts for moving data between a sending client and a receiving server. Creator
 * objects build endpoints through an initializer that has one overload per transport, named pipe
 * or TCP. Underneath sit stream-level interfaces with timeout-bounded connect, wait, write and
 * read calls. The service starts and stops typed clients and servers from those creators.
 */
namespace Telbezo.Palplus.Integration.Driver.DataTransfer
{
    using System;
    using System.IO;
    using Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.NamedPipe;
    using Telbezo.Palplus.Integration.Driver.Implementation.DataTransfer.Tcp;

    /// <summary>
    /// Passed as event data when a client connection closes, telling whether an error or one of the
    /// two sides ended it.
    /// </summary>
    public enum EConnectionClosedReason
    {
        /// <summary>
        /// The connection was closed because an error occured
        /// </summary>
        Error,
        ServerClosed,
        ClientClosed
    }

    public interface IPalDataReceiver<T> : IPalDataTransfer
    {
        event EventHandler<PalDataTransferEventArgs<T>> DataReceived;
    }

    public interface IPalDataSender<T> : IPalDataTransfer
    {
        void TransferData(T data);

        event EventHandler<PalDataTransferEventArgs<T>> DataSent;
    }

    public interface IPalDataTransfer
    {
        string Name { get; }

        bool IsConnected { get; }

        void Dispose();
    }

    /// <summary>
    /// The creator gets the initializer rather than building the endpoint itself.
    /// </summary>
    public interface IPalDataTransferClientCreator<T>
    {
        IPalDataSender<T> Create(IPalDataTransferInitializer initializer);
    }

    /// <summary>
    /// Adds the connect and close steps and a close event to the public sender.
    /// </summary>
    internal interface IPalDataTransferClient<T> : IPalDataSender<T>, IPalDataTransfer
    {
        void StartConnecting();

        void CloseConnection();

        event EventHandler<PalDataTransferEventArgs<EConnectionClosedReason>> ConnectionClosed;
    }
    
    /// <summary>
    /// The overload chosen by creator type decides whether a named-pipe or a TCP endpoint over
    /// Stream is built.
    /// </summary>
    public interface IPalDataTransferInitializer
    {
        IPalDataReceiver<Stream> CreateServer(PalNamedPipeServerCreator creator);

        IPalDataSender<Stream> CreateClient(PalNamedPipeClientCreator creator);

        IPalDataReceiver<Stream> CreateServer(PalTcpServerCreator creator);

        IPalDataSender<Stream> CreateClient(PalTcpClientCreator creator);
    }
    
    public interface IPalDataTransferServerCreator<T>
    {
        IPalDataReceiver<T> Create(IPalDataTransferInitializer initializer);
    }

    /// <summary>
    /// Adds the listen and close steps to the public receiver.
    /// </summary>
    internal interface IPalDataTransferServer<T> : IPalDataReceiver<T>, IPalDataTransfer
    {
        void StartListening();

        void CloseConnection();
    }

    public interface IPalDataTransferStream : IDisposable
    {
        string Name { get; }
    
        bool IsConnected { get; }
    
        void Disconnect();
    }

    public interface IPalDataTransferStreamClient : IPalDataTransferStream, IDisposable
    {
        /// <summary>
        /// Returns a bool success flag instead of throwing when the write does not finish within
        /// the timeout.
        /// </summary>
        bool Write(int timeout, byte[] buffer, int bytesToWrite);
    
        bool Connect(int timeout);
    }
    
    public interface IPalDataTransferStreamServer : IPalDataTransferStream, IDisposable
    {
        bool WaitForConnection(int timeout);
    
        /// <summary>
        /// Returns the count of bytes read into the buffer.
        /// </summary>
        int Read(int timeout, byte[] buffer);
    }
    
    /// <summary>
    /// The start methods return the public receiver and sender types, and the matching stop methods
    /// take those same objects back.
    /// </summary>
    public interface IPalPlusDataTransferService
    {
        IPalDataReceiver<T> StartServer<T>(IPalDataTransferServerCreator<T> serverCreator);

        IPalDataSender<T> StartClient<T>(IPalDataTransferClientCreator<T> clientCreator);

        void StopClient<T>(IPalDataSender<T> client);

        void StopServer<T>(IPalDataReceiver<T> server);
    }
}
