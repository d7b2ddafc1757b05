/*
 * Feeds the rows of collector packages to a subclass's Process override, one at a time and in
 * arrival order, on a task started through the PalPlusApi task factory. Process(package) appends
 * the rows to a shared queue and calls DoProcess. DoProcess starts a worker only when none is
 * running, and the _isProcessing flag, guarded by the queue's lock, keeps it to one worker. That
 * worker drains the queue until it finds it empty, so rows arriving while it runs are handled by
 * the same worker.
 */
using System;
using System.Collections.Generic;
using NLog;
using Telbezo.Palplus.PalPlusApi.Task;

namespace Telbezo.Palplus.Integration.Driver.Controls.Collectors
{
   public abstract class ControlCollectorDataProcessor
   {
      private static readonly Logger logger = LogManager.GetCurrentClassLogger();

      private readonly Queue<ControlDataCollectorRow> _rowsToProcess = new Queue<ControlDataCollectorRow>();

      private bool _isProcessing;

      protected ControlCollectorDataProcessor()
      {
      }

      /// <summary>
      /// Called on the worker task for each non-null row; anything it throws is logged and the next
      /// row is still processed.
      /// </summary>
      protected abstract void Process(ControlDataCollectorRow dataCollectorRow);

      public bool UseTimingInformation { get; set; }

      internal void Process(ControlCollectorDataPackage collectorDataPackage)
      {
         // All rows of one package are enqueued under one lock, so they stay together and in
         // order.
         lock (_rowsToProcess)
         {
            foreach (var row in collectorDataPackage.DataRows)
            {
               _rowsToProcess.Enqueue(row);
            }
         }

         logger.Trace("Enqueued {0} data rows. Currently processing {1} data rows.", collectorDataPackage.DataRows.Count, _rowsToProcess.Count);

         DoProcess();
      }

      internal void DoProcess()
      {
         lock (_rowsToProcess)
         {
            // A worker is already draining the queue and will reach the new rows before it stops.
            if (_isProcessing)
            {
               return;
            }

            _isProcessing = true;
         }

         logger.Trace("Start processing. {0} data rows.", _rowsToProcess.Count);

         PalPlusApi.Task.Task.Factory.StartNew(() =>
         {
            while (true)
            {
               ControlDataCollectorRow dataRow;

               lock (_rowsToProcess)
               {
                  // The flag is reset under the same lock that finds the queue empty, so the next
                  // DoProcess call, even one for rows enqueued just after, starts a new task.
                  if (_rowsToProcess.Count == 0)
                  {
                     _isProcessing = false;
                     break;
                  }

                  dataRow = _rowsToProcess.Dequeue();

                  // Null rows are dropped; continue leaves the lock and goes back to check the
                  // queue.
                  if (dataRow == null)
                  {
                     continue;
                  }
               }

               try
               {
                  logger.Trace("Process new data row. Remaining {0} data rows.", _rowsToProcess.Count);
                  // Runs outside the lock so Process(package) can keep enqueuing while a row is
                  // handled.
                  Process(dataRow);
               }
               catch (Exception ex)
               {
                  logger.Error("Error processing collected data row." + ex.Message, ex);
               }
            }

            logger.Trace("Finished processing data rows");
         });
      }
   }
}
