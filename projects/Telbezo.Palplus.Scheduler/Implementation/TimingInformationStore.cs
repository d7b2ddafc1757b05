/*
 * Keeps per-method sample timing data and sample metadata as XML files in the configured storage
 * directory, one file per method named with a .timing extension, and caches what it reads or
 * writes in two dictionaries keyed by method hash. A file matches a request only when both its
 * name and the methodHash attribute on its root element agree, so lookups must open candidate
 * files to read that attribute. Reads consult the cache first and fall back to parsing the file.
 * Writes replace the file, evict the least recently accessed file when the store is full, and
 * merge into the cache, while updates patch start times and durations in place. Most public
 * members take one static lock, which is reentrant, so their nested calls to each other do not
 * block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using NLog;
using System.Xml;
using System.Globalization;
using System.Diagnostics;

namespace Telbezo.Palplus.Scheduler.Implementation
{
  /// <summary>
  /// Reads and writes sample timing information
  /// </summary>
  /// <remarks>
  /// <para>
  /// uses the singleton pattern, so to obtain an instance use the <see>Instance</see> propoerty
  /// </para>
  /// </remarks>
  internal class TimingInformationStore
  {
    #region SingletonInstance
    private static readonly Logger logger = LogManager.GetLogger(typeof(TimingInformationStore).FullName);

    /// <summary>
    /// Singleton instance
    /// </summary>
    private static readonly TimingInformationStore instance = new TimingInformationStore();

    ///<summary>
    ///Singleton instance of the timing information store.
    ///</summary>
    public static TimingInformationStore Instance
    {
      get { return instance; }
    }

    #endregion

    /// <summary>
    /// XML namespace of the timing information files
    /// </summary>
    private const string PalXmlNamespace = "http://pal3.example/api/v1/";

    /// <summary>
    /// Name of the root element of a timing information file
    /// </summary>
    private const string SampleTimingInfoEntityElementName = "SampleTimingInfoEntity";

    /// <summary>
    /// Keyed by method hash, not by method name; adding a hash that is already present merges into
    /// the cached object rather than replacing it.
    /// </summary>
    private readonly Dictionary<string, ISampleTimingInformationEx> timingInfoCache = new Dictionary<string, ISampleTimingInformationEx>();
    /// <summary>
    /// Uses the same hash keys as the timing cache; RemoveFromCache and DeleteAllTimingInformation
    /// drop entries from both caches together.
    /// </summary>
    private readonly Dictionary<string, ISampleMetaData> metaDataCache = new Dictionary<string, ISampleMetaData>();

    /// <summary>
    /// Every path used here comes from its TimingInformationStorageDirectory.
    /// </summary>
    private readonly SchedulerConfiguration schedulerConfiguration = SchedulerConfiguration.Instance;

    /// <summary>
    /// lock object to synchonize access to instance
    /// </summary>
    private static readonly object syncObject = new object();

    /// <summary>
    /// Runs from the static instance initializer before syncObject is assigned, because static
    /// fields initialize in textual order, so this constructor must not use the lock.
    /// </summary>
    private TimingInformationStore()
    {
      if (!Directory.Exists(schedulerConfiguration.TimingInformationStorageDirectory))
      {
        Directory.CreateDirectory(schedulerConfiguration.TimingInformationStorageDirectory);
      }
    }

    /// <summary>
    /// Returns the count of stored Timing Information
    /// </summary>
    public int StoredTimingInformationCount
    {
      get
      {
        // The count covers every file in the directory, including the activity duration estimates
        // file, and WriteTimingInformation compares it against TimingInformationStoreMaxCount.
        lock (syncObject)
        {
          var storageDir = schedulerConfiguration.TimingInformationStorageDirectory;

          if (!Directory.Exists(storageDir))
          {
            return 0;
          }

          var files = Directory.GetFiles(storageDir);
          return files == null ? 0 : files.Length;
        }
      }
    }

    /// <summary>
    /// Checks if a timing information exists for the given method name and method hash
    /// </summary>
    /// <param name="methodName">method name</param>
    /// <param name="methodHash">method hash value</param>
    /// <returns>
    /// <c>true</c> if timing information for given method name and hash exists,
    /// <c>false</c> otherwise
    /// </returns>
    public bool HasStoredTimingInformation(string methodName, string methodHash)
    {
      lock (syncObject)
      {
        string filePath;
        // The lookup opens the candidate file to compare its hash, so a file whose content cannot
        // be parsed can throw XmlException out of this method.
        return TryFindFile(methodName, methodHash, out filePath);
      }
    }

    /// <summary>
    /// Reads timing information
    /// </summary>
    /// <param name="methodName">method name</param>
    /// <param name="methodHash">method hash value</param>
    /// <param name="timingInformation">contains the timing information</param>
    /// <param name="metaData">contains the sample declaration</param>
    /// <returns>
    /// <c>false</c> if reading the timing information failed,
    /// <c>true</c> otherwise
    /// </returns>
    public bool ReadTimingInformation(string methodName, string methodHash, out ISampleTimingInformationEx timingInformation, out ISampleMetaData metaData)
    {
      if (methodName == null)
      {
        throw new ArgumentNullException("methodName");
      }

      if (methodHash == null)
      {
        throw new ArgumentNullException("methodHash");
      }

      // Both outputs start as null, so the catch paths and a missing file leave them null.
      timingInformation = null;
      metaData = null;

      lock (syncObject)
      {
        try
        {
          // Cached values are returned only when both are present; if just one is cached, the file
          // is read again and the result is merged into the cache.
          if (timingInfoCache.ContainsKey(methodHash))
          {
            timingInformation = timingInfoCache[methodHash];
          }

          if (metaDataCache.ContainsKey(methodHash))
          {
            metaData = metaDataCache[methodHash];
          }

          if (timingInformation != null && metaData != null)
          {
            return true;
          }

          var stopwatch = Stopwatch.StartNew();

          string filePathName;
          // When no file has both the name and the hash, the out values stay null, yet the method
          // still returns true below, so callers must check the out values rather than the result.
          if (TryFindFile(methodName, methodHash, out filePathName))
          {
            // FileShare.ReadWrite lets the file be opened while other handles hold it for reading
            // or writing.
            using (var fileStream = new FileStream(filePathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = XmlReader.Create(fileStream))
            {
              ReadXml(reader, out timingInformation, out metaData);
            }
          }

          // If an entry already exists, the newly read values are copied into the cached object,
          // so references handed out earlier see them, while the out parameter holds the freshly
          // read object.
          if (timingInformation != null)
          {
            AddOrUpdateCache(methodHash, timingInformation);
          }

          if (metaData != null)
          {
            AddOrUpdateCache(methodHash, metaData);
          }

          stopwatch.Stop();

          logger.Info(String.Format(CultureInfo.InvariantCulture,
                          "Sample timing info read in {0} ms.", stopwatch.ElapsedMilliseconds));

          return true;
        }
        catch (FileNotFoundException ex)
        {
          // A file that disappears between the lookup and the open ends here and yields false.
          logger.WarnException(String.Format("Sample timing info file '{0}' not found.", GetFileName(methodName)), ex);
        }
        catch (XmlException ex)
        {
          // Unparsable content is removed. DeleteTimingInformation takes the same lock again,
          // which Monitor allows on the owning thread, and falls back to deleting by name alone
          // when the hash cannot be read.
          DeleteTimingInformation(methodName, methodHash);
          logger.WarnException(String.Format("Sample timing info file '{0}' deleted due to XmlException.", GetFileName(methodName)), ex);
        }
      }

      return false;
    }

    /// <summary>
    /// Reads timing information
    /// </summary>
    /// <param name="methodName">method name</param>
    /// <param name="methodHash">method hash value</param>
    /// <returns>
    /// timing information if found and deserialized sucessfully,
    /// <c>null</c> otherwise
    /// </returns>
    public ISampleTimingInformationEx ReadTimingInformation(string methodName, string methodHash)
    {
      ISampleTimingInformationEx timingInformation;
      ISampleMetaData metaData;
      // Discards the metadata and the success flag; null comes back when nothing was found or
      // reading failed, while null arguments still throw.
      ReadTimingInformation(methodName, methodHash, out timingInformation, out metaData);
      return timingInformation;
    }

    public void LoadActivityDurationEstimates()
    {
      // find
      string filePathName;
      // No lock is taken here. The lookup sets the path even when no file is found.
      if (TryFindActivityDurationEstimates(out filePathName))
      {
        // load
        try
        {
          using (var fileStream = new FileStream(filePathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
          using (var reader = XmlReader.Create(fileStream))
          {
            DurationCalculatorRegistry.LoadFromXml(reader);
          }
        }
        catch (Exception ex)
        {
          logger.InfoException("Loading duration estimates failed!", ex);
          // A file that fails to load is deleted, so the next load starts without estimates
          // instead of failing again.
          new FileInfo(filePathName).Delete();
        }
      }
    }

    public void SaveActivityDurationEstimates()
    {
      try
      {
        // remove the old if present
        string filePathName;
        // filePathName is set to the fixed estimates path whether or not the file exists, so the
        // write below always targets that path.
        if (TryFindActivityDurationEstimates(out filePathName))
        {
          new FileInfo(filePathName).Delete();
        }

        // save
        using (var fileStream = new FileStream(filePathName, FileMode.Create, FileAccess.Write, FileShare.None))
        using (var writer = XmlWriter.Create(
          fileStream, new XmlWriterSettings { Encoding = System.Text.Encoding.UTF8 })
          )
        {
          DurationCalculatorRegistry.SaveToXml(writer);
        }
      }
      catch (Exception ex)
      {
        // Any failure, including one inside the registry's own serialization, is logged at debug
        // level and otherwise ignored.
        logger.DebugException("Saving duration estimates failed", ex);
      }
    }

    /// <summary>
    /// Writes timing information to a file
    /// </summary>
    /// <remarks>
    /// Replaces existing timing information
    /// </remarks>
    /// <param name="methodName">method name</param>
    /// <param name="methodHash">method hash value</param>
    /// <param name="timingInformation">timing information</param>
    /// <param name="metaData">Meta data contains parameters, scheduler declarations and other, method signature independent data concerning the method</param>
    public void WriteTimingInformation(string methodName, string methodHash, ISampleTimingInformationEx timingInformation,
                                       ISampleMetaData metaData, bool useCache)
    {
      if (methodName == null)
      {
        throw new ArgumentNullException("methodName");
      }

      if (methodHash == null)
      {
        throw new ArgumentNullException("methodHash");
      }

      if (timingInformation == null)
      {
        throw new ArgumentNullException("timingInformation");
      }

      if (metaData == null)
      {
        throw new ArgumentNullException("metaData");
      }

      lock (syncObject)
      {
        string filePath = string.Empty;
        try
        {
          // Only one file is evicted per write, and DeleteOldestTimingInformation chooses it.
          if (StoredTimingInformationCount >= schedulerConfiguration.TimingInformationStoreMaxCount)
          {
            DeleteOldestTimingInformation();
          }

          // With no match on both name and hash, the path is built from the name alone; if a file
          // for this name exists with another hash, FileMode.Create below overwrites it.
          if (!TryFindFile(methodName, methodHash, out filePath))
          {
            filePath = GetFilePath(methodName);
          }
          else
          {
            // An existing match is deleted and its cache entries are dropped, so the cache step
            // below adds fresh entries rather than merging into the old ones.
            File.Delete(filePath);
            RemoveFromCache(methodHash);
          }

          var stopwatch = Stopwatch.StartNew();

          var settings = new XmlWriterSettings { Encoding = System.Text.Encoding.UTF8 };
          using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
          using (var writer = XmlWriter.Create(fileStream, settings))
          {
            // WriteXml throws ArgumentException unless timingInformation is a
            // SampleTimingInfoEntity; that exception is not among those caught here, so it reaches
            // the caller.
            WriteXml(writer, timingInformation, methodHash, metaData);
          }
          // With useCache false, nothing is cached for this hash, because the step above already
          // removed any old entries.
          if (useCache)
          {
            AddOrUpdateCache(methodHash, timingInformation, metaData);
          }

          stopwatch.Stop();

          logger.Info(String.Format(CultureInfo.InvariantCulture,
            "Sample timing info written in {0} ms.", stopwatch.ElapsedMilliseconds));
          return;
        }
        catch (FileNotFoundException)
        {
          logger.Warn(String.Format(CultureInfo.InvariantCulture,
             "File {0} not found.", GetFileName(methodName)));
          return;
        }

        catch (XmlException ex)
        {
          // DeleteTimingInformation removes the matching file, or the file for this name when its
          // hash cannot be read.
          DeleteTimingInformation(methodName, methodHash);
          var errorMessage =
              string.Format(CultureInfo.InvariantCulture, "Deleted timing info of {0} in file {1} due to an XmlException", methodName, filePath);
          logger.WarnException(errorMessage, ex);
          return;
        }
        catch (IOException ex)
        {
          // Other I/O failures are only logged, so the caller gets no signal that nothing was
          // written.
          var errorMessage =
              string.Format(CultureInfo.InvariantCulture, "Error while writing sample timing info in file {0}", filePath);
          logger.WarnException(errorMessage, ex);
          return;
        }

      }
    }

    /// <summary>
    /// Writes timing information to a file
    /// </summary>
    /// <param name="methodName">method name</param>
    /// <param name="methodHash">method hash value</param>
    /// <param name="timingInformation">timing information</param>
    /// <param name="metaData">Meta data contains parameters, scheduler declarations and other, method signature independent data concerning the method</param>
    public void WriteTimingInformation(string methodName, string methodHash, ISampleTimingInformationEx timingInformation, ISampleMetaData metaData)
    {
      // This overload always caches the written data.
      WriteTimingInformation(methodName, methodHash, timingInformation, metaData, true);
    }

    /// <summary>
    /// Writes timing information to a file
    /// </summary>
    /// <param name="methodName">method name</param>
    /// <param name="methodHash">method hash value</param>
    /// <param name="data">timing information to store</param>
    public void WriteTimingInformation(string methodName, string methodHash, ISampleTimingInformationEx data)
    {
      // Stores a newly constructed SampleMetaData alongside the timing data.
      WriteTimingInformation(methodName, methodHash, data, new SampleMetaData());
    }

    /// <summary>
    /// Patches only the root source attribute and the start times and durations in the existing
    /// file, leaving the rest of the XML as it is; nothing is written when no file matches both
    /// name and hash.
    /// </summary>
    public void UpdateTimingInformation(string methodName, string methodHash, SampleTimingInfoEntity data)
    {
      lock (syncObject)
      {
        if (methodName == null)
        {
          throw new ArgumentNullException("methodName");
        }

        if (methodHash == null)
        {
          throw new ArgumentNullException("methodHash");
        }

        if (data == null)
        {
          throw new ArgumentNullException("data");
        }

        string filePathName = null;
        try
        {
          if (!TryFindFile(methodName, methodHash, out filePathName))
          {
            logger.Log(LogLevel.Warn, String.Format(CultureInfo.InvariantCulture,
              "File {0} not found.", filePathName));
            return;
          }

          XmlDocument document = null;
          using (var fileStream = new FileStream(filePathName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
          using (var reader = new StreamReader(fileStream))
          {
            document = new XmlDocument();
            // A null resolver stops Load from fetching external resources, such as a DTD the file
            // refers to.
            document.XmlResolver = null;
            document.Load(reader);
          }

          XmlElement root = document.DocumentElement;
          if (root == null)
          {
            return;
          }
          // The attribute is set, not created, so the root must already carry a source attribute.
          root.Attributes["source"].Value = data.Source.ToString();

          // search for option elements
          var namespaceManager = new XmlNamespaceManager(document.NameTable);
          // The ns prefix must be bound to the file namespace, because the elements live in it and
          // an unprefixed XPath name matches only elements with no namespace.
          namespaceManager.AddNamespace("ns", PalXmlNamespace);

          bool wasUpdated = false;

          foreach (var actionBlock in data.ActionBlocks)
          {
            // MovingBased blocks are neither looked up nor changed here, and the cache merge skips
            // them too.
            if (actionBlock.Type == ActionBlockType.MovingBased)
            {
              // doenst contains any durations/start times
              continue;
            }
            // For example, a block with Id 3 selects //ns:ActionBlockTimingInfoEntity[@id="3" and
            // @type="…"], where the type is filled in from the block's Type.
            string xpath = string.Format(CultureInfo.InvariantCulture,
              @"//ns:ActionBlockTimingInfoEntity[@id=""{0}"" and @type=""{1}""]", actionBlock.Id, actionBlock.Type);
            var node = root.SelectSingleNode(xpath, namespaceManager);
            if (node == null)
            {
              // A block that is absent from the file is logged and skipped, and the remaining
              // blocks are still applied.
              logger.Log(LogLevel.Warn, String.Format(CultureInfo.InvariantCulture,
                "Could not update ActionBlockTimingInfoEntity (id={0}, Type={1}) in {2}",
                actionBlock.Id, actionBlock.Type, filePathName));
              continue;
            }
            // Invariant culture keeps the number format independent of the machine's locale.
            node.Attributes["startTime"].Value = actionBlock.StartTime.ToString(CultureInfo.InvariantCulture);
            node.Attributes["duration"].Value = actionBlock.Duration.ToString(CultureInfo.InvariantCulture);
            wasUpdated = true;
          }

          // The file is rewritten only if at least one block changed, so a new source value alone
          // does not trigger a save; the in-memory cache below is merged either way.
          if (wasUpdated)
          {
            // With PreserveWhitespace true, Save does not indent the output, and whitespace
            // dropped during Load is not restored.
            document.PreserveWhitespace = true;
            var stopwatch = Stopwatch.StartNew();

            // save changes
            using (var fileStream = new FileStream(filePathName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
              document.Save(fileStream);
            }
            stopwatch.Stop();
            logger.Info(String.Format(CultureInfo.InvariantCulture, "Sample timing info updated in {0} ms.", stopwatch.ElapsedMilliseconds));
          }

          // update in-memory cache
          AddOrUpdateCache(methodHash, data);

          return;
        }
        catch (PalException ex)
        {
          // Only PalException and IOException are caught; others, such as an XmlException from
          // malformed content, reach the caller.
          var errorMessage =
              string.Format(CultureInfo.InvariantCulture, "Error while updating sample timing info in file {0}", filePathName);
          logger.ErrorException(errorMessage, ex);
          return;
        }
        catch (IOException ex)
        {
          var errorMessage =
              string.Format(CultureInfo.InvariantCulture, "Error while updating sample timing info in file {0}", filePathName);
          logger.ErrorException(errorMessage, ex);
          return;
        }
      }

    }

    /// <summary>
    /// Deletes timing information
    /// </summary>
    /// <param name="methodName">method name</param>
    /// <param name="methodHash">method hash value</param>
    public void DeleteTimingInformation(string methodName, string methodHash)
    {
      lock (syncObject)
      {
        if (methodName == null)
        {
          throw new ArgumentNullException("methodName");
        }

        if (methodHash == null)
        {
          throw new ArgumentNullException("methodHash");
        }

        try
        {
          string filePathName;
          // The hash check opens the file, which throws XmlException when its content cannot be
          // parsed.
          if (TryFindFile(methodName, methodHash, out filePathName))
          {
            File.Delete(filePathName);
            RemoveFromCache(methodHash);
          }
          return;
        }
        catch (XmlException)
        {
          // delete file anyway because XML is not valid
          string filePathName;
          // The fallback matches by name alone, and the cache is left unchanged because no hash
          // could be read.
          if (TryFindFile(methodName, out filePathName))
          {
            File.Delete(filePathName);
          }
          return;
        }
      }

    }

    /// <summary>
    /// Deletes all stored timing information
    /// </summary>
    public void DeleteAllTimingInformation()
    {
      lock (syncObject)
      {
        // The caches are cleared first, so they end up empty even when the directory is missing.
        timingInfoCache.Clear();
        metaDataCache.Clear();

        var storageDir = schedulerConfiguration.TimingInformationStorageDirectory;
        if (!Directory.Exists(storageDir))
        {
          return;
        }

        // Every file in the directory is deleted, including the activity duration estimates file.
        foreach (var file in Directory.GetFiles(storageDir))
        {
          File.Delete(Path.Combine(storageDir, file));
        }
      }
    }

    /// <summary>
    /// Returns the attribute's value when the root is SampleTimingInfoEntity in the file namespace
    /// and carries the attribute; otherwise returns an empty string.
    /// </summary>
    private static string ReadRootAttrValue(XmlReader reader, string attrName)
    {
      var methodHash = string.Empty;

      string nsPal = PalXmlNamespace;

      // IsStartElement first moves past the XML declaration and whitespace to the first content
      // node, and throws XmlException on malformed input.
      if (reader.IsStartElement(SampleTimingInfoEntityElementName, nsPal)
        && reader.MoveToAttribute(attrName))
      {
        methodHash = reader.ReadContentAsString();
      }

      return methodHash;
    }

    /// <summary>
    /// Reads timing information from an XML stream
    /// </summary>
    /// <param name="reader">The reader.</param>
    /// <param name="timingInformation">The timing information.</param>
    /// <param name="metaData">The meta data.</param>
    /// <returns>The method hash value</returns>
    /// <exception cref="XmlException">if given XML has invalid format</exception>
    private static string ReadXml(XmlReader reader, out ISampleTimingInformationEx timingInformation, out ISampleMetaData metaData)
    {
      string nsPal = PalXmlNamespace;

      // Each failed check throws XmlException, which the callers treat as a corrupt file and
      // delete.
      if (!reader.IsStartElement(SampleTimingInfoEntityElementName, nsPal))
      {
        throw new XmlException("Element 'SampleTimingInfoEntity' is missing.");
      }

      if (!reader.MoveToAttribute("methodHash"))
      {
        throw new XmlException("missing attribute 'methodHash'");
      }
      var methodHash = reader.ReadContentAsString();

      // The entity and then the metadata serializer consume the rest of the same reader, so this
      // order must match the order in which WriteXml writes them.
      var timingInformationData = new SampleTimingInfoEntity();
      timingInformationData.ReadXml(reader);
      timingInformation = timingInformationData;

      metaData = SampleMetaDataXmlSerializer.ReadXml(reader);

      return methodHash;
    }

    /// <summary>
    /// Writes timing information to a stream
    /// </summary>
    /// <param name="writer">refernce to xml writing object</param>
    /// <param name="timingInformation">timing information</param>
    /// <param name="methodHash">method hash value</param>
    /// <param name="metaData">Meta data contains parameters, scheduler declarations and other, method signature independent data concerning the method</param>
    private static void WriteXml(XmlWriter writer, ISampleTimingInformation timingInformation, string methodHash,
      ISampleMetaData metaData)
    {
      var timingInformationEntity = timingInformation as SampleTimingInfoEntity;
      // Only the concrete SampleTimingInfoEntity can serialize itself, so any other implementation
      // is rejected before anything is written.
      if (!(timingInformation is SampleTimingInfoEntity))
      {
        throw new ArgumentException("Param. 'timingInformatio' has to be of type SampleTimingInfoEntity");
      }

      var nsPal = PalXmlNamespace;

      // write namespace
      writer.WriteStartElement(SampleTimingInfoEntityElementName, nsPal);

      // write attribute methodHash
      writer.WriteStartAttribute("methodHash");
      // The hash goes on the root element as an attribute, where ReadRootAttrValue and ReadXml
      // look for it.
      writer.WriteValue(methodHash);
      writer.WriteEndAttribute();

      // write timing info entity
      timingInformationEntity.WriteXml(writer);

      // write meta data
      if (metaData != null)
      {
        // Metadata follows the entity inside the same root element; with null metadata the root
        // holds only the entity.
        SampleMetaDataXmlSerializer.WriteXml(writer, metaData);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Picks the file with the earliest last access time: starting from now, each earlier time
    /// replaces the candidate, so among files last accessed at 10:00, 08:00 and 09:00 the 08:00
    /// file is chosen.
    /// </summary>
    private void DeleteOldestTimingInformation()
    {
      var storageDir = schedulerConfiguration.TimingInformationStorageDirectory;

      if (!Directory.Exists(storageDir))
      {
        return;
      }

      var files = Directory.GetFiles(storageDir);
      DateTime oldestFile = DateTime.Now;
      string oldestFilePathName = string.Empty;
      foreach (var file in files)
      {
        var filePathName = Path.Combine(storageDir, file);
        var lastAccessTime = File.GetLastAccessTime(filePathName);
        if (lastAccessTime < oldestFile)
        {
          oldestFile = lastAccessTime;
          oldestFilePathName = filePathName;
        }
      }

      // The method name is recovered from the file name, so removal goes through the same
      // name-and-hash lookup as any other delete and also clears the cache.
      string sampleMethodName = GetMethodName(oldestFilePathName);
      string methodHash;
      try
      {
        methodHash = GetMethodHash(oldestFilePathName);
      }
      catch (XmlException)
      {
        // The file is not valid XML, so it is removed by its path.
        File.Delete(oldestFilePathName);
        return;
      }

      DeleteTimingInformation(sampleMethodName, methodHash);
    }

    /// <summary>
    /// Matches by file name pattern, then opens each match and compares its root methodHash
    /// attribute, and the first equal one wins; an XmlException from an unreadable match propagates
    /// to the caller.
    /// </summary>
    private bool TryFindFile(string methodName, string methodHash, out string filePathName)
    {
      filePathName = string.Empty;
      var storageDir = schedulerConfiguration.TimingInformationStorageDirectory;

      // When methodName contains no wildcard characters, the pattern names exactly one file.
      var searchPattern = GetFileName(methodName);

      var matches = Directory.GetFiles(storageDir, searchPattern);
      if (matches != null && matches.Any())
      {
        foreach (var match in matches)
        {
          if (GetMethodHash(match) == methodHash)
          {
            filePathName = match;
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Name-only lookup, used when a hash cannot be read; it returns the first match without
    /// opening it.
    /// </summary>
    private bool TryFindFile(string methodName, out string filePathName)
    {
      filePathName = string.Empty;
      var storageDir = schedulerConfiguration.TimingInformationStorageDirectory;

      var searchPattern = GetFileName(methodName);

      var matches = Directory.GetFiles(storageDir, searchPattern);

      if (matches != null && matches.Any())
      {
        filePathName = matches[0];
        return true;
      }

      return false;
    }

    private bool TryFindActivityDurationEstimates(out string filePathName)
    {
      // find in file system
      var storageDir = this.schedulerConfiguration.TimingInformationStorageDirectory;
      var searchPattern = "ActivityDurationEstimates.timing";

      // The path is set before searching, so callers get the target path even when no file exists;
      // its .timing extension is the same one the method files use.
      filePathName = Path.Combine(storageDir, searchPattern);
      var matches = Directory.GetFiles(storageDir, searchPattern);
      return matches != null && matches.Any();
    }

    /// <summary>
    /// Opens the file only long enough to read the root's methodHash attribute, and returns an
    /// empty string when the root does not match.
    /// </summary>
    private static string GetMethodHash(string filePath)
    {
      var hash = string.Empty;
      using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
      using(var reader = XmlReader.Create(fileStream))
      {
        hash = ReadRootAttrValue(reader, "methodHash");
      }
      return hash;
    }

    private string GetFilePath(string methodName)
    {
      var fileName = GetFileName(methodName);
      var storageDir = schedulerConfiguration.TimingInformationStorageDirectory;
      return Path.Combine(storageDir, fileName);
    }

    /// <summary>
    /// Example: a path ending in Foo.timing yields Foo, which reverses GetFileName.
    /// </summary>
    private static string GetMethodName(string fileName)
    {
      return Path.GetFileNameWithoutExtension(fileName);
    }

    /// <summary>
    /// Example: Foo becomes Foo.timing.
    /// </summary>
    private static string GetFileName(string methodName)
    {
      return methodName + ".timing";
    }

    /// <summary>
    /// Merges into the cached metadata by declaration name: with cached A=1, B=2 and input B=5,
    /// C=7, the cache becomes A=1, B=5. Declarations absent from the cache are not added, and the
    /// cached object stays the same instance.
    /// </summary>
    private void AddOrUpdateCache(string methodHash, ISampleMetaData metaData)
    {
      if (metaDataCache.ContainsKey(methodHash))
      {
        var existingMetaData = metaDataCache[methodHash];
        foreach (var input in metaData.SchedulerDeclarations)
        {
          var target = existingMetaData.SchedulerDeclarations.FirstOrDefault(declaration => declaration.Name == input.Name);
          if (target != null)
          {
            target.Value = input.Value;
          }
        }
      }
      else
      {
        metaDataCache.Add(methodHash, metaData);
      }
    }

    /// <summary>
    /// If the same object is already cached, there is nothing to merge. Otherwise the cached entry
    /// is updated in place: its Source, and the StartTime and Duration of each non-MovingBased
    /// block found by Id and Type; input blocks missing from the cache are ignored. Both objects
    /// must be SampleTimingInfoEntity, or the casts throw.
    /// </summary>
    private void AddOrUpdateCache(string methodHash, ISampleTimingInformationEx timingInformation)
    {
      if (timingInfoCache.ContainsKey(methodHash))
      {
        var existingTimingInfo = this.timingInfoCache[methodHash];
        if (timingInformation == existingTimingInfo)
        {
          return;
        }
        ((SampleTimingInfoEntity)existingTimingInfo).Source = ((SampleTimingInfoEntity)timingInformation).Source;
        foreach (var inputTimingInfo in timingInformation.ActionBlocks)
        {
          if (inputTimingInfo.Type == ActionBlockType.MovingBased)
          {
            // ignore it
            continue;
          }
          var id = inputTimingInfo.Id;
          var type = inputTimingInfo.Type;
          var destTimingInfo = existingTimingInfo.ActionBlocks.FirstOrDefault(actionBlock => actionBlock.Id == id && actionBlock.Type == type);
          if (destTimingInfo != null)
          {
            destTimingInfo.StartTime = inputTimingInfo.StartTime;
            destTimingInfo.Duration = inputTimingInfo.Duration;
          }
        }
      }
      else
      {
        // remove the movement based values, they are not supported in our applicaiton context
        var toRemove = timingInformation.ActionBlocks.Where(ab => ab.Type == ActionBlockType.MovingBased).ToArray();
        // The MovingBased blocks are removed from the given object itself, which is then stored,
        // so whoever holds that instance sees them removed too.
        foreach (var actionBlockToRemove in toRemove)
        {
          timingInformation.ActionBlocks.Remove(actionBlockToRemove);
        }

        timingInfoCache.Add(methodHash, timingInformation);
      }
    }

    /// <summary>
    /// Each part is merged only when it is present.
    /// </summary>
    private void AddOrUpdateCache(string methodHash, ISampleTimingInformationEx timingInformation, ISampleMetaData metaData)
    {
      if (timingInformation!=null)
      {
        AddOrUpdateCache(methodHash, timingInformation);
      }

      if (metaData!=null)
      {
        AddOrUpdateCache(methodHash, metaData);
      }
    }

    /// <summary>
    /// Drops both cache entries for the hash; deleting the file is left to the caller.
    /// </summary>
    private void RemoveFromCache(string methodHash)
    {
      if (timingInfoCache.ContainsKey(methodHash))
      {
        timingInfoCache.Remove(methodHash);
      }
      if (metaDataCache.ContainsKey(methodHash))
      {
        metaDataCache.Remove(methodHash);
      }
    }
  }
}
