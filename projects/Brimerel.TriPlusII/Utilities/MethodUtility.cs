using System;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.GCMS.IO;
using System.IO;
using Brimerel.GCMS.Win32;
using System.Xml.Serialization;
using Brimerel.TriPlusII.Interfaces;
using System.IO.Compression;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// Provides methods to serialize and deserialize method objects
    /// into compressed XML streams, storages and files
    /// </summary>
    public class MethodUtility
    {
        /// <summary>
        /// Object which used to lock read and write
        /// </summary>
        private static Object m_Lock = new Object();

        /// <summary>
        /// This method provides the API which creates the serializer from T type
        /// Deserializes the serialized into an object
        /// </summary>
        /// <param name="filename">the target method file</param>
        /// <param name="devicekey">the storage name of the device</param>
        /// <returns>generic object type</returns>
        public static T Load<T>(String filename, String devicekey)
        {
            // define a return object type
            T result = default(T);

            // Failures, including a missing file or device storage, are logged and return
            // default(T), which is null for reference types.
            try
            {
                // The file, the device sub-storage and its Data stream are all opened exclusive; a
                // failure at any level goes to the catch.
                using (OLEStorage storage = new OLEStorage(filename, StgMode.ShareExclusive))
                {
                    using (OLEStorage deviceRoot = storage.OpenStorage(devicekey, StgMode.ShareExclusive))
                    {
                        using (Stream sm = new OLEStream(deviceRoot, "Data", StgMode.ShareExclusive)
                            )
                        {
                            result = Read<T>(sm);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                result = default(T);
            }

            // return the return object
            return result;
        }

        /// <summary>
        /// Shared by every call and replaced each time, which is why every use stays inside m_Lock.
        /// </summary>
        private static XmlSerializer m_serializer;

        /// <summary>
        /// This method provides the API which creates the serializer from T type
        /// Deserializes the serialized into an object
        /// </summary>
        /// <param name="stream">the stream holding the compressed object</param>
        /// <returns>generic object type</returns>
        public static T Read<T>(Stream stream)
        {
            // The lock covers both creating the serializer and reading, so two threads cannot swap
            // m_serializer under each other.
            lock (m_Lock)
            {
                m_serializer = new XmlSerializer(typeof(T));

                // leaveOpen is true: disposing the GZipStream leaves the caller's stream open, so
                // the caller keeps ownership.
                using (GZipStream zipReader = new GZipStream(stream, System.IO.Compression.CompressionMode.Decompress, true))
                {
                    return (T)m_serializer.Deserialize(zipReader);
                }
            }
        }

        /// <summary>
        /// This method provides the API which creates the serializer from T type
        /// Deserializes the serialized into an object
        /// </summary>
        /// <param name="serializedMethod">the serialized object</param>
        /// <returns>generic object type</returns>
        public static T Deserialize<T>(Byte[] serializedMethod)
        {
            // The array must hold the whole GZip-compressed XML as written by Write.
            using (MemoryStream mem = new MemoryStream(serializedMethod))
            {
                return Read<T>(mem);
            }
        }

        /// <summary>
        /// Serializes the object into the target method file
        /// </summary>
        /// <param name="filename">the target file name</param>
        /// <param name="data">the object needs to be serialized</param>
        /// <param name="devicekey">the storage name of the device</param>
        public static bool Write<T>(object data, String filename, String devicekey)
        {
            try
            {
                // Monitor locks are reentrant, so holding m_Lock here while the stream overload of
                // Write takes it again on the same thread does not block.
                lock (m_Lock)
                {
                    m_serializer = new XmlSerializer(typeof(T));

                    using (OLEStorage storage = new OLEStorage(filename, StgMode.ReadWrite | StgMode.ShareExclusive | StgMode.Create))
                    {
                        using (OLEStorage deviceRoot = storage.OpenStorage(devicekey, StgMode.ReadWrite | StgMode.ShareExclusive | StgMode.Create)
                            )
                        {
                            using (Stream sm = new OLEStream(deviceRoot, "Data", StgMode.ReadWrite | StgMode.ShareExclusive | StgMode.Create)
                                )
                            {
                                Write<T>(data, sm);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Serializes the object into the targeted stream
        /// </summary>
        /// <param name="data">the object needs to be serialized</param>
        /// <param name="stream">the targeted stream used to store the serialized object</param>
        /// <returns>true if success, else false></returns>
        public static bool Write<T>(object data, Stream stream)
        {
            try
            {
                lock (m_Lock)
                {
                    m_serializer = new XmlSerializer(typeof(T));

                    // Disposing the GZipStream writes the GZip footer, so the data is complete
                    // only once this using block ends; leaveOpen keeps the target stream open for
                    // the caller.
                    using (GZipStream zipWriter = new GZipStream(stream, System.IO.Compression.CompressionMode.Compress, true))
                    {
                        m_serializer.Serialize(zipWriter, data);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the object into text form in method
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static bool WriteText<T>(T data, Stream stream)
        {
            // If GetMethodText does not return an IList<string>, nothing is written and the method
            // still returns true.
            try
            {
                //call the calculator calculate the text
                IList<string> textlist = DataAccessorUtility.ExecuteMethod(data, "GetMethodText") as IList<string>;
                //Write the text into storage
                if (textlist != null)
                {
                    foreach (string item in textlist)
                    {
                        // Each line is UTF-16 little-endian with a bare \n ending; GetBytes adds
                        // no byte-order mark.
                        Byte[] result = Encoding.Unicode.GetBytes(item + "\n");
                        stream.Write(result, 0, result.Length);
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Serialize the T type to byte[]
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Byte[] Serialize<T>(object data)
        {
            using (MemoryStream mem = new MemoryStream())
            {
                try
                {
                    Write<T>(data, mem);
                    return mem.GetBuffer();
                }
                catch (Exception ex)
                {
                    LogUtility.LogError(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Loads the object from the targeted storage
        /// </summary>
        /// <param name="storage">the targeted storage object used to store the serialized object</param>
        /// <returns>an object of required type</returns>
        public static T LoadMethod<T>(IStorage storage) where T : class, new()
        {
            // Starts from a new T, so on any failure the caller gets a default instance rather
            // than null; only the error log shows the failure.
            T result = new T();
            try
            {
                using (Stream sm = new OLEStream(storage, "Data", StgMode.ShareExclusive)
                    )
                {
                    result = Read<T>(sm);
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            return result;
        }

        /// <summary>
        /// Saves the object into the targeted OleStorage
        /// </summary>
        /// <param name="storage">the targeted OleStorage object used to store the serialized object</param>
        /// <param name="data">the object needs to be serialized</param>
        /// <returns>true if success, else false></returns>	
        public static bool SaveMethod<T>(IStorage storage, T data)
        {
            try
            {
                // Data holds the compressed XML; SaveMethodText writes the readable form to a
                // separate Text stream of the same storage.
                using (Stream sm = new OLEStream(storage, "Data", StgMode.ReadWrite | StgMode.ShareExclusive | StgMode.Create))
                {
                    bool ok = Write<T>(data, sm);
                    if (ok == false)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the object's text form into the targeted OleStorage
        /// </summary>
        /// <param name="storage">the targeted OleStorage object used to store the serialized object</param>
        /// <param name="data">the object needs to be serialized</param>
        /// <returns>true if success, else false></returns>	
        public static bool SaveMethodText<T>(IStorage storage, T data)
        {
            try
            {
                using (Stream sm = new OLEStream(storage, "Text", StgMode.ReadWrite | StgMode.ShareExclusive | StgMode.Create))
                {
                    bool ok = WriteText<T>(data, sm);
                    if (ok == false)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads a serialized object from a file by its file handle.
        /// </summary>
        /// <param name="handle">the file handle</param>
        /// <returns>an object deserialized from the input file.</returns>
        /// <typeparam name="T">the type of the serialized object to be deserialized from the input file.</typeparam>
        public static T Load<T>(IntPtr handle) where T : class, new()
        {
            T result = new T();
            FileStream stream = null;
            try
            {
                // ownsHandle is false, so the handle stays owned by the caller.
                stream = new FileStream(new SafeFileHandle(handle, false), FileAccess.Read);
                //load the 300 firstbytes record the length of the serialized object
                Byte[] firstFixedLength = new Byte[300];
                // Layout written by Save<T>(IntPtr, T): a 300-byte header holding the compressed
                // XML of the object's compressed length, zero-padded, then the compressed object
                // itself.
                stream.Read(firstFixedLength, 0, firstFixedLength.Length);

                // The length is the number of compressed bytes that follow, so the buffer below is
                // sized exactly to the stored object.
                int serializedObjectLength = Deserialize<int>(firstFixedLength);
                Byte[] serializedObject = new Byte[serializedObjectLength];
                stream.Read(serializedObject, 0, serializedObject.Length);

                result = Deserialize<T>(serializedObject);

                // A null result from deserializing is replaced with a new T, so callers do not get
                // null back.
                if (result == null)
                {
                    result = new T();
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
            }
            finally
            {
                if (stream != null)
                {
                    // Marks the handle invalid so neither Dispose nor the finalizer of this stream
                    // touches the caller's handle.
                    stream.SafeFileHandle.SetHandleAsInvalid();
                }
            }
            return result;
        }
        /// <summary>
        /// Get Number of Bytes in Stream
        /// </summary>
        public static int GetNumberOfBytesInStream<T>(object data)
        {
            // Compresses into a memory stream just to count the bytes; returns 0 if compression
            // throws.
            using (MemoryStream mem = new MemoryStream())
            {
                try
                {
                    Write<T>(data, mem);
                    return (int)mem.Length;
                }
                catch (Exception ex)
                {
                    LogUtility.LogError(ex);
                }
            }
            return 0;
        }

        /// <summary>
        /// Saves a serialized object into the targeted file which specified by its file handle.
        /// </summary>
        /// <param name="handle">the file handle</param>
        /// <param name="data">the object need to be serialized.</param>
        /// <returns>true if success, false else.</returns>
        /// <typeparam name="T">the type of the target serialized object.</typeparam>
        public static bool Save<T>(IntPtr handle, T data)
        {
            FileStream stream = null;
            bool result = true;

            try
            {
                stream = new FileStream(new SafeFileHandle(handle, false), FileAccess.ReadWrite);

                // The header gets the compressed size of data, which Load<T>(IntPtr) uses to size
                // its read buffer.
                int serializedObjectLength = GetNumberOfBytesInStream<T>(data);
                // save the length of the serialized objects in the first 300 bytes
                Write<int>(serializedObjectLength, stream);
                int storedBytes = GetNumberOfBytesInStream<int>(serializedObjectLength);
                //fixed as 300 because below method requires a fix length double output .
                int placeholderLength = 300 - storedBytes;

                // Pads the header to exactly 300 bytes so the object always starts at offset 300.
                // Example: if the length record takes 140 bytes, 160 zero bytes follow. A record
                // over 300 bytes makes the length negative, the allocation throws, and Save
                // returns false.
                Byte[] firstFixedLength = new Byte[placeholderLength];
                stream.Write(firstFixedLength, 0, placeholderLength);

                result = Write<T>(data, stream);
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                result = false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.SafeFileHandle.SetHandleAsInvalid();
                }

            }
            return result;
        }
        /// <summary>
        /// Loads an object from an XML file.
        /// </summary>
        /// <typeparam name="T">the type of the serialized object.</typeparam>
        /// <param name="fileName">the input file.</param>
        /// <param name="isSucceeded">flag indicates whether it succeeds or not.</param>		
        public static T Load<T>(string fileName, out bool isSucceeded) where T : class, new()
        {
            T result = new T();
            // isSucceeded starts true and is cleared on any exception or a null result; the
            // returned object is a new T in both cases.
            isSucceeded = true;

            try
            {
                // The file must contain GZip-compressed XML as written by Save<T>(string, T); Read
                // decompresses before deserializing.
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {

                    result = Read<T>(stream);
                    if (result == null)
                    {
                        //create a instance
                        result = new T();

                        isSucceeded = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                isSucceeded = false;
            }
            return result;
        }

        /// <summary>
        /// Saves an object into an XML file.
        /// </summary>
        /// <typeparam name="T">the type of the target object.</typeparam>
        /// <param name="fileName">the storage file name.</param>
        /// <param name="data">the object needs to be saved.</param>
        public static bool Save<T>(string fileName, T data)
        {
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Create))
                {
                    // Writes GZip-compressed XML, the format Load<T>(string, ref bool) reads back.
                    bool ok = Write<T>(data, stream);
                    if (ok == false)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the object's text form into the targeted file
        /// </summary>
        /// <param name="fileName">the targeted file name</param>
        /// <param name="data">the object needs to be written as text</param>
        /// <returns>true if success, else false></returns>	
        public static bool SaveText<T>(string fileName, T data)
        {
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Create))
                {
                    // Writes the UTF-16 text lines from WriteText, not the compressed form.
                    bool ok = WriteText<T>(data, stream);
                    if (ok == false)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtility.LogError(ex);
                return false;
            }

            return true;
        }
    }
}
