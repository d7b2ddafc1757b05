/*
 * Serves the files with one extension in one directory as named text entries. GetFileNames lists
 * them without the extension, Load reads one as UTF-8 text and Copy writes one to a full
 * destination path. Names become paths through BuildFilePath, so "Purge" with ".xml" maps to
 * "Purge.xml" in the directory. A static lock shared by all instances serializes the file
 * operations; because C# locks are reentrant, Load can call GetFileNames and TryReadXmlText while
 * holding it. A missing directory gives an empty listing but makes Load and Copy throw.
 */
namespace Telbezo.Palplus.Scheduler.JobExecution
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Base.Exceptions;
    using NLog;

    /// <summary>
    /// Provides access to the USB Storage.
    /// </summary>
    internal class UsbStorageAccess : IScriptStore
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(UsbStorageAccess).FullName);
        /// <summary>
        /// Static, so separately created stores (StorageServer builds a new one on each access)
        /// still serialize their file access against each other.
        /// </summary>
        private static readonly object syncObject = new object();
        private readonly string storageDirectory;

        private readonly string fileExtension;

        public UsbStorageAccess(string storageDirectory, string fileExtension)
        {
            if (string.IsNullOrEmpty(storageDirectory))
            {
                throw new ArgumentException("storageDirectory");
            }

            if (string.IsNullOrEmpty(fileExtension))
            {
                throw new ArgumentException("fileExtension");
            }

            this.storageDirectory = storageDirectory;
            this.fileExtension = fileExtension;
        }

        /// <summary>
        /// Reads the whole file as UTF-8 without parsing it. IO and access errors are logged as
        /// warnings and give false, with xmlText left empty; other exceptions pass out to the
        /// caller.
        /// </summary>
        private bool TryReadXmlText(string path, out string xmlText)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("path");
            }

            xmlText = string.Empty;
            bool hasReadSuccessfully = false;
            try
            {
                lock (syncObject)
                {
                    using (StreamReader reader = new StreamReader(path, Encoding.UTF8))
                    {
                        xmlText = reader.ReadToEnd();
                        reader.Close();
                    }
                }

                hasReadSuccessfully = true;
            }
            catch (IOException ioException)
            {
                var message = string.Format(CultureInfo.InvariantCulture, "Error while reading file {0}.", path);
                logger.WarnException(message, ioException);
            }
            catch (UnauthorizedAccessException unauthorizedException)
            {
                var message = string.Format(CultureInfo.InvariantCulture, "Error while reading file {0}.", path);
                logger.WarnException(message, unauthorizedException);
            }

            return hasReadSuccessfully;
        }

        /// <summary>
        /// Returns the names of the containing files (without fileextension)
        /// </summary>
        public IEnumerable<string> GetFileNames()
        {
            // A missing directory and a failed listing both give an empty result, so callers
            // cannot tell "no files" from "unreadable".
            if (!Directory.Exists(this.storageDirectory))
            {
                return new List<string>();
            }

            try
            {
                lock (syncObject)
                {
                    List<string> fileNames = new List<string>();
                    fileNames.AddRange(Directory.GetFiles(this.storageDirectory, "*" + this.fileExtension));
                    // Strips folder and extension: "…\Scripts\Purge.xml" gives "Purge". The list
                    // is filled inside the lock, so the lazy Select only reads that copy.
                    return fileNames.Select(path => Path.GetFileNameWithoutExtension(path));
                }
            }
            catch (IOException ioException)
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture, "Error while getting filenames to update mehtod cache.");
                logger.WarnException(message, ioException);
            }
            catch (UnauthorizedAccessException unauthorizedException)
            {
                var message = string.Format(
                    CultureInfo.InvariantCulture, "Error while getting filenames to update mehtod cache.");
                logger.WarnException(message, unauthorizedException);
            }

            return new List<string>();
        }

        /// <summary>
        /// fileName is the bare name without extension.
        /// </summary>
        public string Load(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("fileName");
            }

            lock (syncObject)
            {
                if (!Directory.Exists(this.storageDirectory))
                {
                    throw new PalInvalidResourceException("File does not exists.");
                }

                var filePath = this.BuildFilePath(fileName);
                if (!File.Exists(filePath))
                {
                    throw new PalInvalidResourceException("File does not exists.");
                }

                string returnValue;
                // Besides existing on disk, the name must appear in the listing and the read must
                // succeed. Otherwise the caller gets PalResourceNotAvailableException rather than
                // PalInvalidResourceException.
                if (this.GetFileNames().Contains(fileName) && this.TryReadXmlText(filePath, out returnValue))
                {
                    return returnValue;
                }
                else
                {
                    throw new PalResourceNotAvailableException("There is no script with the given name.");
                }
            }
        }

        public void Save(string fileName, string content)
        {
            throw new NotImplementedException("Save");
        }

        public void Delete(string fileName)
        {
            throw new NotImplementedException("Save");
        }

        /// <summary>
        /// The source is a bare name resolved inside this store's directory, while the destination
        /// is used as the full path it is given.
        /// </summary>
        public void Copy(string sourceFileName, string destinationFileName)
        {
            if (string.IsNullOrEmpty(sourceFileName))
            {
                throw new ArgumentNullException("sourceFileName");
            }

            if (string.IsNullOrEmpty(destinationFileName))
            {
                throw new ArgumentNullException("destinationFileName");
            }

            var filePath = this.BuildFilePath(sourceFileName);

            lock (syncObject)
            {
                if (!Directory.Exists(this.storageDirectory))
                {
                    throw new PalInvalidResourceException(string.Format("Storage directory {0} does not exists.", this.storageDirectory));
                }

                if (!File.Exists(filePath))
                {
                    throw new PalInvalidResourceException(string.Format("File {0} does not exists.", filePath));
                }

                // An existing destination is refused rather than overwritten.
                if (File.Exists(destinationFileName))
                {
                    throw new PalInvalidResourceException(string.Format("File {0} already exists.", destinationFileName));
                }

                try
                {
                    File.Copy(filePath, destinationFileName);
                    var fileInfo = new FileInfo(destinationFileName);
                    // A read-only attribute carried over from the source is removed, so the copy
                    // can be changed or deleted in its new place.
                    if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        fileInfo.Attributes = fileInfo.Attributes & ~FileAttributes.ReadOnly;
                    }
                }
                catch (IOException ioException)
                {
                    var message = string.Format(
                        CultureInfo.InvariantCulture, "Error while copying method {0} to {1}", filePath, destinationFileName);
                    logger.WarnException(message, ioException);
                    // IO and access failures are logged with both paths and reported as
                    // PalInvalidResourceException.
                    throw new PalInvalidResourceException("IO Exception occurred while copying file to flashdisk.");
                }
                catch (UnauthorizedAccessException unauthorizedException)
                {
                    var message = string.Format(
                        CultureInfo.InvariantCulture, "Error while copying method {0} to {1}", filePath, destinationFileName);
                    logger.WarnException(message, unauthorizedException);
                    throw new PalInvalidResourceException("UnauthorizedAccess Exception occurred while copying file to flashdisk.");
                }
            }
        }

        /// <summary>
        /// Appends the extension to the bare name: "Purge" and ".xml" give
        /// "&lt;directory&gt;\Purge.xml".
        /// </summary>
        private string BuildFilePath(string fileName)
        {
            return Path.Combine(this.storageDirectory, fileName + this.fileExtension);
        }
    }
}
