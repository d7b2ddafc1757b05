/*
 * Serves as the base for collectors that gather key/data rows, kept in one list that every member
 * locks. Subclasses call Add to record a time-stamped row, and NewDataCollected is raised after
 * the lock is released. Readers get copies through CollectedData, or hand the rows over with
 * PackAndClear, which packs and empties the list in one locked step. Activate and Deactivate
 * toggle a flag. Dispose, also reached from the finalizer, runs Deactivate and Clear once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Telbezo.Palplus.Integration.Driver.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Controls.Collectors
{
   public abstract class ControlDataCollector : IDisposable
   {
      private static readonly Logger logger = LogManager.GetCurrentClassLogger();

      protected readonly IPalPlusDriver Driver;

      private readonly List<ControlDataCollectorRow> _dataRows = new List<ControlDataCollectorRow>();

      private bool _isActivated;

      private bool _disposed;

      protected ControlDataCollector(IPalPlusDriver driver)
      {
         if (driver == null) throw new ArgumentNullException("driver");

         Driver = driver;

         _isActivated = false;
      }

      ~ControlDataCollector()
      {
         Dispose();
      }

      public virtual void Activate()
      {
         lock (_dataRows)
         {
            // A second Activate without a Deactivate in between throws; Deactivate may be called
            // any number of times.
            if (_isActivated)
            {
               throw new DriverOperationFailedException("Collector is already Activated!");
            }

            _isActivated = true;
         }
      }

      public virtual void Deactivate()
      {
         lock (_dataRows)
         {
            _isActivated = false;
         }
      }

      public IEnumerable<ControlDataCollectorRow> CollectedData
      {
         get
         {
            lock (_dataRows)
            {
               // Returns a copy, so callers can enumerate it while rows are still being added.
               return _dataRows.ToList();
            }
         }
      }
      public int Count
      {
         get
         {
            lock (_dataRows)
            {
               return _dataRows.Count;
            }
         }
      }
      public bool HasData
      {
         get
         {
            lock (_dataRows)
            {
               return _dataRows.Count > 0;
            }
         }
      }

      public event EventHandler NewDataCollected;

      protected void Add(object key, object data)
      {
         lock (_dataRows)
         {
            _dataRows.Add(new ControlDataCollectorRow(key, data));
         }

         // Raised outside the lock. If a handler throws, the error is logged, Add returns
         // normally, and any handlers after it in the same event are not called.
         if (NewDataCollected != null)
         {
            try
            {
               NewDataCollected(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
               logger.Error("Error notifying NewDataCollected." + ex.Message, ex);
            }
         }
      }

      public virtual void Clear()
      {
         lock (_dataRows)
         {
            _dataRows.Clear();
         }
      }

      public ControlCollectorDataPackage PackAndClear()
      {
         lock (_dataRows)
         {

            // The package copies the list before Clear runs, both under the lock, so a concurrent
            // Add lands either in this package or in the next one, never lost and never in both.
            var package = new ControlCollectorDataPackage(_dataRows);
            _dataRows.Clear();
            return package;
         }
      }

      public void Dispose()
      {
         lock (_dataRows)
         {
            // Repeated calls, including the finalizer's after an explicit Dispose, return here.
            if (_disposed)
            {
               return;
            }

            _disposed = true;
         }

         // Runs outside the lock; both are virtual, so subclass overrides take part in disposal.
         Deactivate();
         Clear();
      }
   }
}
