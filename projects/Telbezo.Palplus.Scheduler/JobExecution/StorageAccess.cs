namespace Telbezo.Palplus.Scheduler.JobExecution
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Text;
  using Base.Exceptions;
  using NLog;

  /// <summary>
  /// Scripts Storage access.
  /// </summary>
  internal class StorageAccess : IScriptStore
  {
    /// <summary>
    /// The Scheduler directory.
    /// </summary>
    private readonly string storageDirectory;

    /// <summary>
    /// The script extension.
    /// </summary>
    private readonly string fileExtension;

    /// <summary>
    /// Logger.
    /// </summary>
    private static readonly Logger logger = LogManager.GetLogger(typeof(StorageAccess).FullName);

    /// <summary>
    /// Private sync object.
    /// </summary>
    private static readonly object syncObject = new object();

    /// <summary>
    /// Initializes a new instance of the <see cref="StorageAccess" /> class.
    /// </summary>
    /// <param name="storageDirectory">The sccheduler storage directory.</param>
    /// <param name="fileExtension">The script fileExtension.</param>
    public StorageAccess(string storageDirectory, string fileExtension)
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

      // if storage directory does not exists, create it automatically
      try
      {
        // Failures here are only logged, not thrown. The other methods check Directory.Exists
        // themselves and return empty results, return silently or throw, depending on the method.
        if (!Directory.Exists(storageDirectory))
        {
          Directory.CreateDirectory(storageDirectory);
        }
      }
      catch (IOException exception)
      {
        string message = string.Format(
          CultureInfo.InvariantCulture,
          "Error while creating storage Directories");
        logger.WarnException(message, exception);
      }
      catch (UnauthorizedAccessException exception)
      {
        string message = string.Format(
          CultureInfo.InvariantCulture,
          "Error while creating storage Directories");
        logger.WarnException(message, exception);
      }
    }

    /// <summary>Reads an XMLDocument from a given path.</summary>
    /// <param name="path">The file to read from.</param>
    /// <param name="xmlText">The loaded XML Document text.</param>
    /// <returns>True on success; otherwise false.</returns>
    /// <exception cref="ArgumentException">path is null or empty.</exception>
    [SuppressMessage("ReSharper", "ALL", Justification = "ExceptionHandling")]
    private bool TryReadXmlText(string path, out string xmlText)
    {
      if (string.IsNullOrEmpty(path))
      {
        throw new ArgumentException("path");
      }

      // The out value is assigned before the try, so callers always get string.Empty when false is
      // returned.
      xmlText = string.Empty;
      bool fileLoaded = false;

      try
      {
        // syncObject is static, so reads, writes, deletes and copies are serialised across every
        // StorageAccess instance in the process, not only this one.
        lock (syncObject)
        {
          logger.Debug("reading file {0}.", path);
          using (StreamReader reader = new StreamReader(path, Encoding.UTF8))
          {
            xmlText = reader.ReadToEnd();
            reader.Close();
          }
        }

        // This is set only after the reader finished without an IOException or
        // UnauthorizedAccessException. Any other exception propagates to the caller.
        fileLoaded = true;
      }
      catch (IOException exception)
      {
        string message = string.Format(
          CultureInfo.InvariantCulture,
          "Error while reading file {0}.",
          path);
        logger.WarnException(message, exception);
      }
      catch (UnauthorizedAccessException exception)
      {
        string message = string.Format(
          CultureInfo.InvariantCulture,
          "Error while reading file {0}.",
          path);
        logger.WarnException(message, exception);
      }

      return fileLoaded;
    }

    /// <summary>
    /// Gets all the script names, in the script folder with a specified extension
    /// </summary>
    /// <returns>The script names.</returns>
    [SuppressMessage("ReSharper", "ALL", Justification = "ExceptionHandling")]
    public IEnumerable<string> GetFileNames()
    {
      // This check runs outside the lock, so a missing directory yields an empty list without
      // logging.
      if (!Directory.Exists(this.storageDirectory))
      {
        return new List<string>();
      }

      try
      {
        lock (syncObject)
        {
          var methodFilesAsPath = new List<string>();
          methodFilesAsPath.AddRange(Directory.GetFiles(this.storageDirectory, "*" + this.fileExtension));
          // The file list is filled inside the lock, but Select is lazy, so extensions are
          // stripped only when the caller enumerates the result.
          return methodFilesAsPath.Select(path => Path.GetFileNameWithoutExtension(path));
        }
      }
      catch (IOException exception)
      {
        string message = string.Format(
          CultureInfo.InvariantCulture,
          "Error while getting filenames to update mehtod cache.");
        logger.WarnException(message, exception);
      }
      catch (UnauthorizedAccessException exception)
      {
        string message = string.Format(
          CultureInfo.InvariantCulture,
          "Error while getting filenames to update mehtod cache.");
        logger.WarnException(message, exception);
      }

      return new List<string>();
    }

    /// <summary>
    /// Gets a script.
    /// </summary>
    /// <param name="fileName">The script fileName.</param>
    /// <returns>The script.</returns>
    /// <exception cref="ArgumentException">fileName is null or empty.</exception>
    /// <exception cref="PalResourceNotAvailableException">No script for the given name.</exception>
    /// <exception cref="PalInvalidResourceException">The storage directory or the file does not exists.</exception>
    public string Load(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentException("fileName");
      }

      lock (syncObject)
      {
        // The missing directory and the missing file raise PalInvalidResourceException. A file
        // that exists but is not listed or not readable falls through to
        // PalResourceNotAvailableException below.
        if (!Directory.Exists(this.storageDirectory))
        {
          throw new PalInvalidResourceException("File does not exists.");
        }

        string filePath = this.BuildFilePath(fileName);
        if (!File.Exists(filePath))
        {
          throw new PalInvalidResourceException("File does not exists.");
        }

        string resource = null;
        // Contains matches the name without fileExtension, as GetFileNames returns it, using
        // ordinal case-sensitive comparison. GetFileNames and TryReadXmlText take syncObject
        // again, which works because Monitor locks are re-entrant on the same thread.
        bool success = this.GetFileNames().Contains(fileName) && this.TryReadXmlText(filePath, out resource);

        if (success)
        {
          return resource;
        }
      }

      // This is reached only when the listing lacks the name or the read failed. Read errors have
      // already been logged.
      throw new PalResourceNotAvailableException("There is no script with the given name.");
    }

    /// <summary>
    /// Saves a script.
    /// </summary>
    /// <param name="fileName">The script filename.</param>
    /// <param name="content">The script content.</param>
    /// <exception cref="ArgumentNullException">fileName or content is null or empty.</exception>
    public void Save(string fileName, string content)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }

      // Empty content is rejected as well as null, so an empty script file is never written by
      // Save.
      if (string.IsNullOrEmpty(content))
      {
        throw new ArgumentNullException("content");
      }

      logger.Debug(string.Format("Save(..)"));

      string filePath = this.BuildFilePath(fileName);

      lock (syncObject)
      {
        // With no storage directory the save is dropped silently, without logging or throwing.
        if (!Directory.Exists(this.storageDirectory))
        {
          return;
        }

        if (File.Exists(filePath))
        {
          // The existing file is removed first so that a read-only target does not block the
          // write. Delete re-enters syncObject, which the re-entrant lock allows. Delete logs its
          // own IO failures instead of throwing, so the write below may still fail.
          Delete(fileName);
        }

        try
        {
          // append is false, so any remaining file content is overwritten. The text is written as
          // UTF-8, matching the encoding used by TryReadXmlText.
          using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.UTF8))
          {
            sw.Write(content);
            sw.Close();
          }
        }
        catch (IOException exception)
        {
          string message = string.Format(
            CultureInfo.InvariantCulture,
            "Error while writing file: {0}",
            filePath);
          logger.WarnException(message, exception);
          // Unlike Delete and Copy, a write failure is both logged and rethrown to the caller.
          throw new PalInvalidResourceException(string.Format("IO Exception: {0}", exception.Message));
        }
        catch (UnauthorizedAccessException exception)
        {
          string message = string.Format(
            CultureInfo.InvariantCulture,
            "Error while writing file: {0}",
            filePath);
          logger.WarnException(message, exception);
          throw new PalInvalidResourceException(string.Format("UnauthorizedAccessException: {0}", exception.Message));
        }
      }
    }

    /// <summary>Deletes a script.</summary>
    /// <param name="fileName">The script filename.</param>
    /// <exception cref="ArgumentException">fileName is null or empty.</exception>
    public void Delete(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentException("fileName");
      }

      string filePath = this.BuildFilePath(fileName);

      lock (syncObject)
      {
        if (!Directory.Exists(this.storageDirectory))
        {
          return;
        }

        // Deleting a missing script is a no-op, so repeated deletes are harmless.
        if (!File.Exists(filePath))
        {
          return;
        }

        try
        {
          var info = new FileInfo(filePath);

          // File.Delete throws UnauthorizedAccessException on a read-only file, so the flag is
          // cleared first.
          if ((info.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
          {
            info.Attributes &= ~FileAttributes.ReadOnly;
          }

          File.Delete(filePath);
        }
        catch (IOException exception)
        {
          string message = string.Format(
            CultureInfo.InvariantCulture,
            "Error while deleting method: {0}",
            filePath);
          logger.WarnException(message, exception);
        }
        catch (UnauthorizedAccessException exception)
        {
          string message = string.Format(
            CultureInfo.InvariantCulture,
            "Error while deleting method: {0}",
            filePath);
          logger.WarnException(message, exception);
        }
      }
    }

    /// <summary>
    /// Copies a script within the storage directory.
    /// </summary>
    /// <param name="sourceFileName">The source script filename.</param>
    /// <param name="destinationFileName">The destination script filename.</param>
    /// <exception cref="ArgumentNullException">sourceFileName or destinationFileName is null or empty.</exception>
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

      string sourceFilePath = this.BuildFilePath(sourceFileName);

      // Takes the second dot-separated part of the source name as the extension to carry over. For
      // example, "job.v2" with destination "copy" gives "copy.v2" plus fileExtension. A name with
      // no dot carries no extension over, so the destination name is used as given.
      string extension = sourceFileName.Split('.').ElementAtOrDefault(1);
      string destinationFilePath = this.BuildFilePath(extension == null ? destinationFileName : destinationFileName + "." + extension);
      
      lock (syncObject)
      {
        if (!Directory.Exists(this.storageDirectory))
        {
          throw new PalInvalidResourceException(string.Format("Storage directory {0} does not exists.", this.storageDirectory));
        }

        if (!File.Exists(sourceFilePath))
        {
          throw new PalInvalidResourceException(string.Format("File {0} does not exists.", sourceFilePath));
        }

        // The copy never overwrites. An existing destination raises PalInvalidResourceException
        // before File.Copy is attempted.
        if (File.Exists(destinationFilePath))
        {
          throw new PalInvalidResourceException(string.Format("File {0} already exists.", destinationFilePath));
        }

        try
        {
          File.Copy(sourceFilePath, destinationFilePath);

          var info = new FileInfo(destinationFilePath);

          // File.Copy carries the source attributes over, so a read-only source would give a
          // read-only copy that Save and Delete would then have to clear.
          if ((info.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
          {
            info.Attributes &= ~FileAttributes.ReadOnly;
          }
        }
        catch (IOException exception)
        {
          string message = string.Format(
            CultureInfo.InvariantCulture,
            "Error while copying method {0} to {1}",
            sourceFilePath,
            destinationFilePath);
          logger.WarnException(message, exception);
        }
        catch (UnauthorizedAccessException exception)
        {
          string message = string.Format(
            CultureInfo.InvariantCulture,
            "Error while copying method {0} to {1}",
            sourceFilePath,
            destinationFilePath);
          logger.WarnException(message, exception);
        }
      }
    }

    /// <summary>
    /// Build complete filepath with a given script name. 
    /// </summary>
    /// <param name="fileName">The file name</param>
    /// <returns>The file path</returns>
    private string BuildFilePath(string fileName)
    {
      // fileExtension is appended as given, so it must include its leading dot. For example,
      // "C:\Jobs", ".xml" and "daily" give "C:\Jobs\daily.xml".
      return Path.Combine(this.storageDirectory, fileName + this.fileExtension);
    }
  }
}
