/*
 * A WPF control that draws one job as a strip of bars on a canvas. Taller robot bars are drawn
 * first, then thinner bars for the other blocks on top of them, and a rectangle the size of the
 * whole strip is added last to carry the job's tooltip. Horizontal positions are block seconds
 * divided by ZoomX. Each block tooltip shows start and end either relative to the job or, once
 * ExecutionStartTime is set, as clock times. Render runs whenever the DataContext becomes a
 * JobViewModel or any of the four dependency properties changes, and it rebuilds the canvas from
 * scratch each time.
 */
using Telbezo.Palplus.Integration.Controls.Infrastructure;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Point = System.Windows.Point;
using Rectangle = System.Windows.Shapes.Rectangle;
using UserControl = System.Windows.Controls.UserControl;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{

   /// <summary>
   /// Interaction logic for BarBellSampleItem.xaml
   /// </summary>
   [SuppressMessage("SonarQube", "S101:Types should be named in camel case", Justification = "Inherited from Wpf Class")]
   public partial class BarBellSampleItem : UserControl
   {
      /// <summary>
      /// Seconds per horizontal unit: a block starting at second 300 with ZoomX 2 is placed at x =
      /// 150.
      /// </summary>
      public static readonly DependencyProperty ZoomXProperty =
         DependencyProperty.Register("ZoomX", typeof(double), typeof(BarBellSampleItem), new PropertyMetadata(1.0d, DependencyPropertyChangedCallback));

      /// <summary>
      /// Vertical divisor for the fixed bar offsets and heights, so ZoomY 2 halves them.
      /// </summary>
      public static readonly DependencyProperty ZoomYProperty =
         DependencyProperty.Register("ZoomY", typeof(double), typeof(BarBellSampleItem), new PropertyMetadata(1.0d, DependencyPropertyChangedCallback));

      /// <summary>
      /// The default value is DateTime.MinValue, which GetToolTip treats as "not set" and answers
      /// with job-relative times instead of clock times.
      /// </summary>
      public static readonly DependencyProperty ExecutionStartTimeProperty =
         DependencyProperty.Register("ExecutionStartTime", typeof(DateTime), typeof(BarBellSampleItem), new PropertyMetadata(default(DateTime), DependencyPropertyChangedCallback));

      /// <summary>
      /// When non-empty, this becomes the first line of every block tooltip; it does not appear in
      /// the job tooltip.
      /// </summary>
      public static readonly DependencyProperty DisplayNameProperty =
         DependencyProperty.Register("DisplayName", typeof(string), typeof(BarBellSampleItem), new PropertyMetadata(null, DependencyPropertyChangedCallback));

      /// <summary>
      /// Shared by all four properties, so any change redraws the whole strip; Render does nothing
      /// until a job has arrived through the DataContext.
      /// </summary>
      private static void DependencyPropertyChangedCallback(
         DependencyObject d,
         DependencyPropertyChangedEventArgs e)
      {
         var barBellSampleItem = d as BarBellSampleItem;
         if (barBellSampleItem == null)
         {
            return;
         }

         barBellSampleItem.Render();
      }

      public double ZoomX
      {
         get
         {
            return (double)GetValue(ZoomXProperty);
         }

         set
         {
            SetValue(ZoomXProperty, value);
         }
      }

      public double ZoomY
      {
         get
         {
            return (double)GetValue(ZoomYProperty);
         }

         set
         {
            SetValue(ZoomYProperty, value);
         }
      }

      public DateTime ExecutionStartTime
      {
         get
         {
            return (DateTime)GetValue(ExecutionStartTimeProperty);
         }

         set
         {
            SetValue(ExecutionStartTimeProperty, value);
         }
      }

      public string DisplayName
      {
         get
         {
            return (string)GetValue(DisplayNameProperty);
         }

         set
         {
            SetValue(DisplayNameProperty, value);
         }
      }

      /// <summary>
      /// Canvas.Top of the job rectangle; unlike the bar offsets, it is not divided by ZoomY.
      /// </summary>
      public const double TopMargin = 8.0d;

      /// <summary>
      /// Set only from the DataContext; a later non-job DataContext leaves this and the current
      /// drawing in place.
      /// </summary>
      private JobViewModel _sample;

      ///  <summary>
      ///  Mapping of <see cref="JobState"/> to a displayable and translated UI string.
      ///  </summary>
      private readonly Dictionary<JobState, string> _sampleStateDisplayText = new Dictionary<JobState, string>
      {
         { JobState.Aborted, ControlsResources.StatusMonitor_Overlapping_SampleStateAborted },
         { JobState.Created, ControlsResources.StatusMonitor_Overlapping_SampleStateCreated },
         { JobState.Deleted, ControlsResources.StatusMonitor_Overlapping_SampleStateDeleted },
         { JobState.Done, ControlsResources.StatusMonitor_Overlapping_SampleStateDone },
         { JobState.Error, ControlsResources.StatusMonitor_Overlapping_SampleStateError },
         { JobState.Parsed, ControlsResources.StatusMonitor_Overlapping_SampleStateParsed },
         { JobState.Queued, ControlsResources.StatusMonitor_Overlapping_SampleStateQueued },
         { JobState.Refused, ControlsResources.StatusMonitor_Overlapping_SampleStateRefused },
         { JobState.Running, ControlsResources.StatusMonitor_Overlapping_SampleStateRunning }
      };

      /// <summary>
      /// Drawing starts only when a JobViewModel DataContext arrives, through the handler hooked
      /// here.
      /// </summary>
      public BarBellSampleItem()
      {
         InitializeComponent();
         DataContextChanged += OnDataContextChanged;
      }

      /// <summary>
      /// AddTasks must run before the rectangle is drawn, because it returns the extent the
      /// rectangle spans; adding the rectangle last also puts it above every bar.
      /// </summary>
      internal void Render()
      {
         if (_sample == null)
         {
            return;
         }

         canvas.Children.Clear();
         var sampleSize = AddTasks();
         canvas.MinWidth = sampleSize.Width;
         canvas.MinHeight = sampleSize.Height;
         DrawRegionRectangle(sampleSize.Width, sampleSize.Height);
      }

      /// <summary>
      /// A null or non-job value is ignored rather than clearing the canvas.
      /// </summary>
      private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         var job = e.NewValue as JobViewModel;
         if (job == null)
         {
            return;
         }

         _sample = job;
         Render();
      }

      /// <summary>
      /// Fill stays null for normal states, so the rectangle's interior is not hit-testable and the
      /// bar tooltips beneath remain reachable. For failed states, an alpha-0 brush keeps it
      /// invisible but hit-testable over its whole area, so the job tooltip takes over.
      /// </summary>
      private void DrawRegionRectangle(double width, double height)
      {
         var color = Colors.Transparent;

         if (OverlappingChartControl.SampleColors.ContainsKey(_sample.State))
         {
            color = OverlappingChartControl.SampleColors[_sample.State];
         }

         Brush fill = null;

         if (_sample.State == JobState.Aborted ||
             _sample.State == JobState.Error ||
             _sample.State == JobState.Refused ||
             _sample.State == JobState.Deleted)
         {
            fill = new SolidColorBrush(Color.FromArgb(0, color.R, color.G, color.B));
         }

         // Left is not set, so the rectangle starts at the canvas origin horizontally.
         var rectangle = new Rectangle
         {
            Width = width,
            Height = height,
            Fill = fill,
            StrokeThickness = 0.2,
            ToolTip = GetToolTip(_sample)
         };

         Canvas.SetTop(rectangle, TopMargin);
         canvas.Children.Add(rectangle);
      }

      /// <summary>
      /// Adds the tasks coming from db
      /// </summary>
      private Size AddTasks()
      {
         // Both extents grow through the ref parameters of the Add methods to the furthest right
         // and bottom edges of any bar.
         double width = 0;
         double height = 0;
         var tooltip = string.Empty;

         var robotActionBlocks = _sample.ActionBlocks.FindAll(ab => ab.Type.IsRobotActionBlock() || ab.Type == ActionBlockType.ProbeRackExchange);
         foreach (var actionBlock in robotActionBlocks)
         {
            tooltip = GetToolTip(actionBlock, actionBlock.StartTime, actionBlock.Duration);
            AddRobotActionBlock(actionBlock.Type, actionBlock.StartTime, actionBlock.Duration, tooltip, ref width, ref height);
         }

         // Exactly one PlaceSample block switches off the Analysis adjustment further down.
         var fitIncubationInsteadOfCarrierReturn = _sample.ActionBlocks.Count(ab => ab.Type == ActionBlockType.PlaceSample) == 1;
         var nonRobotActionBlocks = _sample.ActionBlocks.FindAll(ab => ab.Type.IsRobotActionBlock() == false && ab.Type != ActionBlockType.ProbeRackExchange);
         // Blocks are added in reverse list order, so blocks earlier in the list end up above
         // later ones where they overlap.
         nonRobotActionBlocks.Reverse();
         foreach (var actionBlock in nonRobotActionBlocks)
         {
            var startTime = actionBlock.StartTime;
            var duration = actionBlock.Duration;
            if (actionBlock.Type == ActionBlockType.Incubation)
            {
               // An incubation bar is stretched to fill the gap between the nearest robot blocks
               // around it.
               var previousRobotActionBlock = FindPreviousActionBlock(_sample, type => type.IsRobotActionBlock(), actionBlock);
               // With a nominal wait, the next robot block is the first one starting at or after
               // the original start plus that wait; startTime is still the block's own start at
               // this point.
               var nextRobotActionBlock = actionBlock.NominalWaitTime.HasValue
                  ? _sample.ActionBlocks.SkipWhile(ab => ab.StartTime < startTime + actionBlock.NominalWaitTime.Value).FirstOrDefault(ab => ab.Type.IsRobotActionBlock())
                  : FindNextActionBlock(_sample, type => type.IsRobotActionBlock(), actionBlock);

               // Example: incubation start 100, duration 50, previous robot block ends at 110. If
               // the next robot block starts at 160, the result is start 110, duration 50. If
               // there is none, the duration becomes 50 - 10 = 40, keeping the end at 150. With no
               // previous robot block, both values stay as they are.
               if (previousRobotActionBlock != null)
               {
                  startTime = previousRobotActionBlock.EndTime;
                  if (nextRobotActionBlock != null)
                  {
                     duration = nextRobotActionBlock.StartTime - startTime;
                  }
                  else
                  {
                     duration -= startTime - actionBlock.StartTime;
                  }
               }

               // The tooltip reports the nominal wait when there is one, even though the bar is
               // drawn with the computed duration.
               tooltip = GetToolTip(actionBlock, startTime, actionBlock.NominalWaitTime.HasValue ? actionBlock.NominalWaitTime.Value : duration);
            }
            else if (actionBlock.Type == ActionBlockType.Analysis)
            {
               if (fitIncubationInsteadOfCarrierReturn == false)
               {
                  // List.Find returns the first block of each type.
                  var grabSampleActionBlock = _sample.ActionBlocks.Find(ab => ab.Type == ActionBlockType.GrabSample);
                  var carrierReturnActionBlock = _sample.ActionBlocks.Find(ab => ab.Type == ActionBlockType.CarrierReturn);
                  // This is the last ProbeRackExchange that lies before this Analysis block in
                  // list order.
                  var previousProbeRackExchange = _sample.ActionBlocks.TakeWhile(ab => ab != actionBlock).LastOrDefault(ab => ab.Type == ActionBlockType.ProbeRackExchange);

                  // Example: analysis start 200, duration 300, GrabSample start 180, CarrierReturn
                  // 40 s, prior ProbeRackExchange 20 s gives start 180 and duration 240, drawn
                  // from 180 to 420.
                  if (grabSampleActionBlock != null && carrierReturnActionBlock != null)
                  {
                     startTime = grabSampleActionBlock.StartTime;
                     duration -= carrierReturnActionBlock.Duration;
                  }

                  if (previousProbeRackExchange != null)
                  {
                     duration -= previousProbeRackExchange.Duration;
                  }
               }

               tooltip = GetToolTip(actionBlock, startTime, duration);
            }

            AddNonRobotActionBlock(actionBlock.Type, startTime, duration, tooltip, ref width, ref height);
         }

         // The control's own minimum size is set here, as well as the canvas minimum in Render.
         MinWidth = width;
         MinHeight = height;
         return new Size(width, height);
      }

      /// <summary>
      /// Returns the nearest matching block before the given one, scanning backwards. It returns
      /// null if the block is first, absent from the list, or nothing earlier matches.
      /// </summary>
      public ActionBlockViewModel FindPreviousActionBlock(JobViewModel job, Predicate<ActionBlockType> match, ActionBlockViewModel actionBlock)
      {
         var index = job.ActionBlocks.IndexOf(actionBlock);
         if (index <= 0)
         {
            return null;
         }

         for (var i = index - 1; i >= 0; i--)
         {
            if (match(job.ActionBlocks[i].Type))
            {
               return job.ActionBlocks[i];
            }
         }

         return null;
      }

      /// <summary>
      /// Returns the nearest matching block after the given one, or null if it is last or nothing
      /// later matches. An absent block gives index -1, so the scan starts at the first element.
      /// </summary>
      public ActionBlockViewModel FindNextActionBlock(JobViewModel job, Predicate<ActionBlockType> match, ActionBlockViewModel actionBlock)
      {
         var index = job.ActionBlocks.IndexOf(actionBlock);
         if (index >= job.ActionBlocks.Count - 1)
         {
            return null;
         }

         for (var i = index + 1; i < job.ActionBlocks.Count; i++)
         {
            if (match(job.ActionBlocks[i].Type))
            {
               return job.ActionBlocks[i];
            }
         }

         return null;
      }

      /// <summary>
      /// At zoom 1, this lane spans y 15 to 25, inside the robot lane's 8 to 32, so these bars sit
      /// in the middle of the robot bars.
      /// </summary>
      private void AddNonRobotActionBlock(ActionBlockType actionBlockType, int startTime, int duration, string tooltip, ref double minCanvasWidth, ref double minCanvasHeight)
      {
         var x = startTime / ZoomX;
         var y = 15d / ZoomY;
         var width = duration / ZoomX;
         var height = 10d / ZoomY;

         var color = OverlappingChartControl.ActionBlockColors[actionBlockType];
         // Aborted, Error, Refused and Deleted jobs recolour every bar with the job state's colour
         // instead of the block type's colour.
         if (_sample.State == JobState.Aborted ||
             _sample.State == JobState.Error ||
             _sample.State == JobState.Refused ||
             _sample.State == JobState.Deleted)
         {
            color = OverlappingChartControl.SampleColors[_sample.State];
         }

         // Alpha 160 out of 255 keeps bars partly transparent so overlapping bars stay visible.
         Brush brush = new SolidColorBrush(Color.FromArgb(160, color.R, color.G, color.B));

         var actionBlockItem = new ActionBlockItem(width, height, brush, brush, 0, tooltip);
         Canvas.SetLeft(actionBlockItem, x);
         Canvas.SetTop(actionBlockItem, y);

         canvas.Children.Add(actionBlockItem);

         // The extent uses the item's own reported size rather than the width and height passed
         // in.
         if (x + actionBlockItem.ItemWidth > minCanvasWidth)
         {
            minCanvasWidth = x + actionBlockItem.ItemWidth;
         }

         if (y + actionBlockItem.ItemHeight > minCanvasHeight)
         {
            minCanvasHeight = y + actionBlockItem.ItemHeight;
         }
      }

      /// <summary>
      /// At zoom 1, this lane spans y 8 to 32.
      /// </summary>
      private void AddRobotActionBlock(ActionBlockType actionBlockType, int startTime, int duration, string tooltip, ref double minCanvasWidth, ref double minCanvasHeight)
      {
         var x = startTime / ZoomX;
         var y = 8d / ZoomY;
         var width = duration / ZoomX;
         var height = 24d / ZoomY;

         var color = OverlappingChartControl.ActionBlockColors[actionBlockType];
         if (_sample.State == JobState.Aborted ||
             _sample.State == JobState.Error ||
             _sample.State == JobState.Refused ||
             _sample.State == JobState.Deleted)
         {
            color = OverlappingChartControl.SampleColors[_sample.State];
         }

         ActionBlockItem actionBlockItem;
         // A probe rack exchange is filled with the LinePatternBrush resource and outlined in the
         // solid block colour. FindResource throws if that resource cannot be found up the element
         // tree.
         if (actionBlockType == ActionBlockType.ProbeRackExchange)
         {
            Brush brush = (Brush)FindResource("LinePatternBrush");
            var stroke = new SolidColorBrush(color);
            actionBlockItem = new ActionBlockItem(width, height, brush, stroke, 0.2, tooltip);
         }
         else
         {
            Brush brush = new SolidColorBrush(Color.FromArgb(160, color.R, color.G, color.B));
            actionBlockItem = new ActionBlockItem(width, height, brush, brush, 0.2, tooltip);
         }

         Canvas.SetLeft(actionBlockItem, x);
         Canvas.SetTop(actionBlockItem, y);

         canvas.Children.Add(actionBlockItem);

         if (x + actionBlockItem.ItemWidth > minCanvasWidth)
         {
            minCanvasWidth = x + actionBlockItem.ItemWidth;
         }

         if (y + actionBlockItem.ItemHeight > minCanvasHeight)
         {
            minCanvasHeight = y + actionBlockItem.ItemHeight;
         }
      }

      /// <summary>
      /// Times are seconds from the job's StartTime plus the block offset. Example: job start 600,
      /// block start 30, duration 45 gives 630 to 675. When ExecutionStartTime is set, those second
      /// counts are added to it to produce clock times.
      /// </summary>
      private string GetToolTip(ActionBlockViewModel actionBlock, int startTime, int duration)
      {
         var startTimeString = TimingUtils.GetTimeFromSeconds(actionBlock.AssociatedJob.StartTime + startTime);
         var endTimeString = TimingUtils.GetTimeFromSeconds(actionBlock.AssociatedJob.StartTime + startTime + duration);
         if (ExecutionStartTime > DateTime.MinValue)
         {
            startTimeString = TimingUtils.FormatTime(ExecutionStartTime.AddSeconds(actionBlock.AssociatedJob.StartTime + startTime));
            endTimeString = TimingUtils.FormatTime(ExecutionStartTime.AddSeconds(actionBlock.AssociatedJob.StartTime + startTime + duration));
         }
         var sb = new StringBuilder();

         if (!string.IsNullOrEmpty(DisplayName))
         {
            sb.Append(DisplayName).Append(Environment.NewLine);
         }

         // Types with no description still add an empty line here.
         sb.Append(GetDescription(actionBlock.Type)).Append(Environment.NewLine);
         sb.Append("Start: ").Append(startTimeString).Append(Environment.NewLine);
         sb.Append("End: ").Append(endTimeString).Append(Environment.NewLine);
         // The Duration line shows the duration passed in, which may differ from the drawn bar for
         // incubation.
         sb.Append("Duration: ").Append("" + TimingUtils.FormatSeconds(duration));

         return sb.ToString();
      }

      /// <summary>
      /// Shows the job id and its translated state, and is attached to the job rectangle.
      /// </summary>
      private string GetToolTip(JobViewModel job)
      {
         var sb = new StringBuilder();
         sb.Append(ControlsResources.StatusMonitor_Overlapping_Sample + " " + job.Id).Append(Environment.NewLine);
         sb.Append(ControlsResources.StatusMonitor_Overlapping_State + ": " + GetDescription(job.State));

         return sb.ToString();
      }

      /// <summary>
      /// The six listed types share the robot-busy text. ProbeRackExchange and any other type not
      /// listed get an empty string.
      /// </summary>
      private string GetDescription(ActionBlockType type)
      {
         switch (type)
         {
            case ActionBlockType.Carrier:
            case ActionBlockType.CarrierReturn:
            case ActionBlockType.GrabSample:
            case ActionBlockType.PlaceSample:
            case ActionBlockType.PlatformToTray:
            case ActionBlockType.TrayToPlatform:
               return ControlsResources.StatusMonitor_Overlapping_RobotBusy;
            case ActionBlockType.Incubation:
               return ControlsResources.StatusMonitor_Overlapping_Incubating;
            case ActionBlockType.Analysis:
               return ControlsResources.StatusMonitor_Overlapping_Analyzing;
            default:
               return string.Empty;
         }
      }

      /// <summary>
      /// A state missing from the map yields an empty string rather than an exception.
      /// </summary>
      private string GetDescription(JobState jobState)
      {
         var stateText = string.Empty;
         if (_sampleStateDisplayText.ContainsKey(jobState))
         {
            stateText = _sampleStateDisplayText[jobState];
         }

         return stateText;
      }
   }
}
