/*
 * Draws a chart of scheduled jobs: one bar item per job, stacked downward in rows, with a minute
 * time axis above, grid lines and a dashed clock line at the elapsed time. Horizontal positions
 * are seconds divided by the private zoomX factor plus LeftMargin. Row heights come from each
 * bar's MinHeight. Changes to the dependency properties, to the job collection or to the view
 * model's "Schedule" property all go to UpdateView, which queues a full redraw on the canvas
 * dispatcher: an optional fit-into-view, then clear, timeline, samples and clock line. A property
 * change on one job redraws only that job's bar, at its old position. Handlers for size, data
 * context and scroll changes are attached on Loaded and detached on Unloaded.
 */
using Telbezo.Palplus.Integration.Controls.Infrastructure;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
	/// <summary>
	/// Interaction logic for OverlappingChartControl.xaml
	/// </summary>
	public partial class OverlappingChartControl : UserControl
	{
		#region constants

		/// <summary>
		/// LeftMargin is the x pixel of time zero for bars, ticks and the clock line; TopMargin is
		/// the y of the first bar row.
		/// </summary>
		public const int LeftMargin = 50;
		public const int TopMargin = 14;
		public const int SampleItemTopMargin = 16;
		/// <summary>
		/// Default for both zoom properties on the slider scale; the constructor passes it through
		/// LogScaleToZoomFactorConverter to get the starting divisors.
		/// </summary>
		public const double ZoomDefaultValue = 0.3;

		#endregion

		#region dependency definitions

		/// <summary>
		/// The metadata default is a single collection instance shared by every control of this
		/// type, so the constructor gives each instance its own collection.
		/// </summary>
		public static readonly DependencyProperty ScheduledJobsProperty = DependencyProperty.Register("ScheduledJobs", typeof(ObservableCollection<JobViewModel>), typeof(OverlappingChartControl),
			new FrameworkPropertyMetadata(new ObservableCollection<JobViewModel>(), OnScheduledJobsPropertyChanged));

		/// <summary>
		/// DateTime.MinValue means "not set": DrawTimeline then draws no start label and starts the
		/// axis at zero seconds.
		/// </summary>
		public static readonly DependencyProperty ExecutionStartTimeProperty = DependencyProperty.Register("ExecutionStartTime", typeof(DateTime), typeof(OverlappingChartControl),
			new FrameworkPropertyMetadata(DateTime.MinValue, OnExecutionStartTimeChanged));

		public static readonly DependencyProperty ExecutionEndTimeProperty = DependencyProperty.Register("ExecutionEndTime", typeof(DateTime), typeof(OverlappingChartControl),
			new FrameworkPropertyMetadata(DateTime.MinValue, OnExecutionEndTimeChanged));

		/// <summary>
		/// ZoomX and ZoomY hold slider-scale values; their change handlers convert them into zoomX
		/// and zoomY, which are the divisors used for all pixel math.
		/// </summary>
		public static readonly DependencyProperty ZoomXProperty = DependencyProperty.Register("ZoomX", typeof(double), typeof(OverlappingChartControl),
			new FrameworkPropertyMetadata(ZoomDefaultValue, OnZoomXFactorChanged));

		public static readonly DependencyProperty ZoomYProperty = DependencyProperty.Register("ZoomY", typeof(double), typeof(OverlappingChartControl),
			new FrameworkPropertyMetadata(ZoomDefaultValue, OnZoomFactorChanged));

		private static readonly DependencyProperty SystemTimeProperty = DependencyProperty.Register("SystemTime", typeof(DateTime), typeof(OverlappingChartControl),
			new FrameworkPropertyMetadata(DateTime.Now, OnSystemTimePropertyChanged));

		/// <summary>
		/// Seconds since execution start; only positive values redraw the clock line.
		/// </summary>
		public static readonly DependencyProperty ElapsedTimeProperty = DependencyProperty.Register("ElapsedTime", typeof(double), typeof(OverlappingChartControl),
			new FrameworkPropertyMetadata(0d, OnElapsedTimePropertyChanged));

		/// <summary>
		/// Maps sample ids to display text; it is read whenever a bar is drawn, and assigning a new
		/// value queues no redraw.
		/// </summary>
		public static readonly DependencyProperty SampleItemDisplayInfoProperty = DependencyProperty.Register("SampleItemDisplayInfo", typeof(ObservableCollection<SampleItemDisplayInfo>), typeof(OverlappingChartControl),
			new FrameworkPropertyMetadata(null, OnSampleItemDisplayInfoPropertyChanged));

		#endregion

		/// <summary>
		/// Fill color per action block type; EVENT is the only entry with partial alpha (144 of
		/// 255).
		/// </summary>
		public static Dictionary<ActionBlockType, Color> ActionBlockColors = new Dictionary<ActionBlockType, Color> {
			{ ActionBlockType.BACKGROUND_VARIABLE_SERVICE_IF_SAMPLE_MODIFIED, Colors.CornflowerBlue },
			{ ActionBlockType.BACKGROUND_APPLICATION_SERVICE_IF_SAMPLE_MODIFIED, Colors.Crimson },
			{ ActionBlockType.BACKGROUND_IF_SAMPLE_MODIFIED, Colors.Gold },
			{ ActionBlockType.BACKGROUND_VARIABLE_SERVICE, Colors.LightSeaGreen },
			{ ActionBlockType.BACKGROUND_APPLICATION_SERVICE, Colors.DarkOrange },
			{ ActionBlockType.EVENT, Color.FromArgb(144, 211, 211, 211) },
			{ ActionBlockType.FOREGROUND_ACTION, Colors.DarkGreen },
			{ ActionBlockType.FOREGROUND_SERVICE, Colors.LightGreen },
			{ ActionBlockType.FOREGROUND_ACTION_IF_SAMPLE_MODIFIED, Colors.SeaGreen }
		};

		/// <summary>
		/// Aborted, Error, Refused and Deleted map to a lighter gray (240) than the other five
		/// states (211).
		/// </summary>
		public static Dictionary<JobState, Color> SampleColors = new Dictionary<JobState, Color> {
			{ JobState.Aborted, Color.FromRgb(240, 240, 240) },
			{ JobState.Error, Color.FromRgb(240, 240, 240) },
			{ JobState.Refused, Color.FromRgb(240, 240, 240) },
			{ JobState.Deleted, Color.FromRgb(240, 240, 240) },
			{ JobState.Created, Color.FromRgb(211, 211, 211) },
			{ JobState.Queued, Color.FromRgb(211, 211, 211) },
			{ JobState.Parsed, Color.FromRgb(211, 211, 211) },
			{ JobState.Running, Color.FromRgb(211, 211, 211) },
			{ JobState.Done, Color.FromRgb(211, 211, 211) },
		};

		/// <summary>
		/// Drawn bars keyed by job Id: filled by DrawSample, emptied by ClearCanvas, and read by
		/// UpdateSample to recover a bar's position.
		/// </summary>
		private Dictionary<string, BarBellSampleItem> sampleItems = new Dictionary<string, BarBellSampleItem>();
		/// <summary>
		/// Elements of the start and end time labels, kept so DrawTimeline can remove them before
		/// drawing new ones.
		/// </summary>
		private TimeUiElement executionStartTime = new TimeUiElement();
		private TimeUiElement executionEndTime = new TimeUiElement();
		/// <summary>
		/// Current clock line and its label; DrawClockLine removes and replaces both on every call.
		/// </summary>
		private Line timeline = null;
		private TextBlock executionTime = null;
		/// <summary>
		/// Converted zoom factors in seconds per pixel; for example, a minute is 60 / zoomX pixels
		/// wide.
		/// </summary>
		private double zoomX;
		private double zoomY;
		private bool isDisposed = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="OverlappingChartControl"/> class.
		/// </summary>
		public OverlappingChartControl()
		{
			InitializeComponent();
			// Must follow InitializeComponent: the new collection fires
			// OnScheduledJobsPropertyChanged, and UpdateView uses the canvas dispatcher.
			SetCurrentValue(ScheduledJobsProperty, new ObservableCollection<JobViewModel>());
			// Property callbacks do not fire for default values, so the fields are set here to
			// match the defaults.
			zoomX = LogScaleToZoomFactorConverter.Convert(ZoomDefaultValue);
			zoomY = LogScaleToZoomFactorConverter.Convert(ZoomDefaultValue);
			// Other handlers are attached only while the control is loaded, so an unloaded control
			// holds no subscriptions to the view model.
			this.Loaded += OnOverlappingChartControlLoaded;
			this.Unloaded += OnOverlappingChartControlUnloaded;
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		public void Dispose()
		{
			// Sets the disposed flag and suppresses finalization of this instance.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Executes the user-defined task associated with freeing, releasing or resetting unmanaged resources.
		/// This mehotd will be called from any Dispose() methods.
		/// </summary>
		protected void Dispose(Boolean disposing)
		{
			if (!this.isDisposed)
			{
				// Indicate that the instance has been disposed. 
				this.isDisposed = true;
			}
		}

		/// <summary>
		/// Cleans up any resources used.
		/// </summary> 
		~OverlappingChartControl()
		{
			Dispose(false);
		}

		private void OnOverlappingChartControlLoaded(object sender, RoutedEventArgs e)
		{
			this.SizeChanged += OnControlSizeChanged;
			this.DataContextChanged += OnDataContextChanged;
			scrollViewer.ScrollChanged += OnScrollChanged;
			var viewModel = DataContext as INotifyPropertyChanged;
			if (viewModel != null)
			{
				// Removing the handler before adding it keeps a single subscription when Loaded
				// fires more than once.
				viewModel.PropertyChanged -= OnViewModelPropertyChanged;
				viewModel.PropertyChanged += OnViewModelPropertyChanged;
			}
		}

		private void OnOverlappingChartControlUnloaded(object sender, RoutedEventArgs e)
		{
			this.SizeChanged -= OnControlSizeChanged;
			this.DataContextChanged -= OnDataContextChanged;
			scrollViewer.ScrollChanged -= OnScrollChanged;
			var viewModel = DataContext as INotifyPropertyChanged;
			if (viewModel != null)
				viewModel.PropertyChanged -= OnViewModelPropertyChanged;
		}

		public ObservableCollection<JobViewModel> ScheduledJobs
		{
			get
			{
				return (ObservableCollection<JobViewModel>)GetValue(ScheduledJobsProperty);
			}

			set
			{
				// Reference comparison: assigning the same collection again skips SetValue and its
				// callback.
				if (ScheduledJobs == value)
					return;

				SetValue(ScheduledJobsProperty, value);
			}
		}

		/// <summary>
		/// Hooks the new collection's change events and queues a redraw; a null collection is
		/// ignored.
		/// </summary>
		private static void OnScheduledJobsPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			var dasChartPanel = sender as OverlappingChartControl;

			if (dasChartPanel == null) return;

			if (args.NewValue == null) return;

			if (dasChartPanel.ScheduledJobs == null) return;

			dasChartPanel.ScheduledJobs.CollectionChanged += dasChartPanel.OnScheduledJobsCollectionChanged;
			dasChartPanel.UpdateView();
		}

		/// <summary>
		/// Add and Remove attach or detach per-job property handlers; every action, including
		/// Reset, Replace and Move, queues a full redraw.
		/// </summary>
		private void OnScheduledJobsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (var item in e.NewItems)
					((JobViewModel)item).PropertyChanged += OnScheduledJobPropertyChanged;
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (var item in e.OldItems)
					((JobViewModel)item).PropertyChanged -= OnScheduledJobPropertyChanged;
			}

			UpdateView();
		}

		/// <summary>
		/// Any property change on a job redraws only that job's bar, whichever property changed.
		/// </summary>
		private void OnScheduledJobPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			JobViewModel job = sender as JobViewModel;

			if (job == null)
				return;
			UpdateSample(job);
		}

		public DateTime ExecutionStartTime
		{
			get
			{
				return (DateTime)GetValue(ExecutionStartTimeProperty);
			}

			set
			{
				if (value == ExecutionStartTime)
					return;

				SetValue(ExecutionStartTimeProperty, value);
			}
		}

		/// <summary>
		/// A new start time moves the axis labels and is copied into every bar, so the whole chart
		/// is redrawn.
		/// </summary>
		private static void OnExecutionStartTimeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			var dasChartPanel = sender as OverlappingChartControl;

			if (dasChartPanel == null) return;

			dasChartPanel.UpdateView();
		}

		public DateTime ExecutionEndTime
		{
			get
			{
				return (DateTime)GetValue(ExecutionEndTimeProperty);
			}

			set
			{
				if (value == ExecutionEndTime)
					return;

				SetValue(ExecutionEndTimeProperty, value);
			}
		}

		/// <summary>
		/// A new end time moves the end label, so the whole chart is redrawn.
		/// </summary>
		private static void OnExecutionEndTimeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			var dasChartPanel = sender as OverlappingChartControl;

			if (dasChartPanel == null) return;

			dasChartPanel.UpdateView();
		}

		public double ZoomX
		{
			get
			{
				return (double)GetValue(ZoomXProperty);
			}

			set
			{
				if (ZoomX == value)
					return;

				SetValue(ZoomXProperty, value);
			}
		}

		/// <summary>
		/// Callback for ZoomY. It runs for every change, including the ones FitIntoView makes, so a
		/// fit that changes a zoom value leaves the toggle unchecked.
		/// </summary>
		private static void OnZoomFactorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			var chartControl = sender as OverlappingChartControl;

			if (chartControl == null) return;

			// if the Fit Into View toggle is enabled and the zoom value is changed 
			if (chartControl.toggleButtonFitIntoView.IsChecked.Value)
				chartControl.toggleButtonFitIntoView.IsChecked = false;

			// The new slider value goes through a string round trip into a double and is then
			// converted into the divisor used for rendering.
			chartControl.zoomY = LogScaleToZoomFactorConverter.Convert(double.Parse(args.NewValue.ToString()));
			chartControl.UpdateView();
		}

		private static void OnZoomXFactorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			var chartControl = sender as OverlappingChartControl;

			if (chartControl == null) return;

			// if the Fit Into View toggle is enabled and the zoom value is changed 
			if (chartControl.toggleButtonFitIntoView.IsChecked.Value)
				chartControl.toggleButtonFitIntoView.IsChecked = false;

			// Same as the vertical handler, but it sets the horizontal divisor used for bars,
			// ticks and the clock line.
			chartControl.zoomX = LogScaleToZoomFactorConverter.Convert(double.Parse(args.NewValue.ToString()));
			chartControl.UpdateView();
		}
		
		public double ZoomY
		{
			get
			{
				return (double)GetValue(ZoomYProperty);
			}

			set
			{
				// Values within 1e-7 count as equal, so near-identical results from FitIntoView do
				// not raise the callback.
				if (Math.Abs(ZoomY - value) <= 0.0000001)
					return;

				SetValue(ZoomYProperty, value);
			}
		}

		public DateTime SystemTime
		{
			get
			{
				return (DateTime)GetValue(SystemTimeProperty);
			}

			set
			{
				SetValue(SystemTimeProperty, value);
			}
		}

		private static void OnSystemTimePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
		}

		public double ElapsedTime
		{
			get
			{
				return (double)GetValue(ElapsedTimeProperty);
			}

			set
			{
				SetValue(ElapsedTimeProperty, value);
			}
		}

		/// <summary>
		/// Redraws only the clock line and its label, which avoids a full Render on every tick;
		/// zero or negative values leave the previous line as it is.
		/// </summary>
		private static void OnElapsedTimePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			var control = sender as OverlappingChartControl;
			if (control != null && control.ElapsedTime > 0)
				control.DrawClockLine();
		}

		public ObservableCollection<SampleItemDisplayInfo> SampleItemDisplayInfo
		{
			get
			{
				return (ObservableCollection<SampleItemDisplayInfo>)GetValue(SampleItemDisplayInfoProperty);
			}

			set
			{
				SetValue(SampleItemDisplayInfoProperty, value);
			}
		}

		private static void OnSampleItemDisplayInfoPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
		}

		/// <summary>
		/// Empties nothing itself; it queues a redraw from the current property values.
		/// </summary>
		public void Clear()
		{
			UpdateView();
		}

		private void UpdateView()
		{
			// Queued on the canvas dispatcher, so the redraw runs on the UI thread, and
			// FitIntoView runs first so Render uses the fitted divisors.
			canvas.Dispatcher.BeginInvoke(new Action(() =>
			{
				if (toggleButtonFitIntoView.IsChecked != null)
					if (toggleButtonFitIntoView.IsChecked.Value)
						FitIntoView();
				Render();
			}));
		}

		/// <summary>
		/// Order matters: DrawTimeline reads the canvas size left by the previous DrawSamples, and
		/// DrawClockLine reads the size DrawSamples has just set.
		/// </summary>
		private void Render()
		{
			ClearCanvas();
			DrawTimeline();
			DrawSamples();
			DrawClockLine();
		}

		/// <summary>
		/// Redraws one bar at its existing canvas position; the job's Id must already be a key in
		/// sampleItems.
		/// </summary>
		private void UpdateSample(JobViewModel job)
		{
			canvas.Dispatcher.BeginInvoke(new Action(() =>
			{
				BarBellSampleItem oldItem = this.sampleItems[job.Id];
				double top = Canvas.GetTop(oldItem);
				double left = Canvas.GetLeft(oldItem);
				ClearSample(job);
				DrawSample(job, top, left);
			}));
		}

		/// <summary>
		/// Removes every child, including grid lines, the clock line and the start and end labels,
		/// and forgets all tracked bars.
		/// </summary>
		private void ClearCanvas()
		{
			canvas.Children.Clear();
			timeAxis.Children.Clear();

			this.sampleItems.Clear();
		}

		private void ClearSample(JobViewModel job)
		{
			canvas.Children.Remove(this.sampleItems[job.Id]);
			this.sampleItems.Remove(job.Id);
		}

		/// <summary>
		/// Rows stack from TopMargin, and each row's y is the sum of the MinHeights above it. For
		/// example, StartTime 120 with zoomX 2 puts the bar at x = 120 / 2 + 50 = 110. The loop
		/// iterates over a snapshot array.
		/// </summary>
		private void DrawSamples()
		{
			double maxWidth = 0;
			double maxHeight = 0;
			double totalSampleHeight = TopMargin;

			foreach (JobViewModel sample in ScheduledJobs.ToArray())
			{
				// time from the start
				double left = sample.StartTime / zoomX + LeftMargin;
				BarBellSampleItem sampleItem = DrawSample(sample, totalSampleHeight, left);
				if (left + sampleItem.MinWidth > maxWidth)
					maxWidth = left + sampleItem.MinWidth;
				if (totalSampleHeight + sampleItem.MinHeight > maxHeight)
					maxHeight = totalSampleHeight + sampleItem.MinHeight;
				totalSampleHeight += sampleItem.MinHeight;
			}

			// set the width of the canvas to something suitable pushes out the timeline
			canvas.Width = canvas.MinWidth = maxWidth;
			canvas.Height = canvas.MinHeight = maxHeight;
		}

		/// <summary>
		/// The display name defaults to "Sample " plus the Id and is replaced by the text of the
		/// first SampleItemDisplayInfo entry with the same SampleId.
		/// </summary>
		private BarBellSampleItem DrawSample(JobViewModel sample, double top, double left)
		{
			// draw sample
			string displayName = "Sample " + sample.Id;
			if (SampleItemDisplayInfo != null)
			{
				SampleItemDisplayInfo item =
					SampleItemDisplayInfo.FirstOrDefault(sampleItem => sampleItem.SampleId == sample.Id);
				if (item != null)
					displayName = item.DisplayText;
			}

			BarBellSampleItem barBellSampleItem = new BarBellSampleItem
			{
				DataContext = sample,
				ZoomX = this.zoomX,
				ZoomY = this.zoomY,
				ExecutionStartTime = this.ExecutionStartTime,
				DisplayName = displayName
			};

			Canvas.SetLeft(barBellSampleItem, left);
			Canvas.SetTop(barBellSampleItem, top);

			// The bar is added to the canvas before Render is called on it.
			canvas.Children.Add(barBellSampleItem);
			barBellSampleItem.Render();

			// With duplicate Ids both bars are drawn, but only the first one is kept in
			// sampleItems.
			if (!sampleItems.ContainsKey(sample.Id))
				sampleItems.Add(sample.Id, barBellSampleItem);

			return barBellSampleItem;
		}

		/// <summary>
		/// Draws a tick from y 2 to 30 on the axis, an HH:mm:ss label 2 pixels to its right, and a
		/// light gray grid line over the control's full height on the canvas; it returns all three
		/// so RemoveTimeLabel can delete them later.
		/// </summary>
		private TimeUiElement AddTimeLabel(DateTime time, double x)
		{
			Line sweep = new Line
			{
				X1 = x,
				Y1 = 2,
				X2 = x,
				Y2 = 30,
				Stroke = new SolidColorBrush(Colors.Black),
				StrokeThickness = 0.4,
				SnapsToDevicePixels = true
			};
			timeAxis.Children.Add(sweep);

			string text = string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hour, time.Minute, time.Second);
			TextBlock textBlock = new TextBlock
			{
				Text = text,
				FontSize = 11,
				Foreground = new SolidColorBrush(Colors.DarkBlue),
				FontWeight = FontWeights.Bold
			};
			Canvas.SetLeft(textBlock, x + 2);
			Canvas.SetTop(textBlock, 1);
			timeAxis.Children.Add(textBlock);

			Line gridLine = new Line
			{
				X1 = x,
				Y1 = 0,
				X2 = x,
				Y2 = ActualHeight,
				Stroke = new SolidColorBrush(Colors.LightGray),
				StrokeThickness = 0.4,
				SnapsToDevicePixels = true
			};
			canvas.Children.Add(gridLine);

			return new TimeUiElement
			{
				Sweep = sweep,
				GridLine = gridLine,
				TimeLabel = textBlock,
			};
		}

		/// <summary>
		/// A null argument is ignored.
		/// </summary>
		private void RemoveTimeLabel(TimeUiElement timeUiElement)
		{
			if (timeUiElement == null)
				return;

			timeAxis.Children.Remove(timeUiElement.Sweep);
			timeAxis.Children.Remove(timeUiElement.TimeLabel);
			canvas.Children.Remove(timeUiElement.GridLine);
		}

		private void DrawClockLine()
		{
			canvas.Children.Remove(timeline);
			canvas.Children.Remove(executionTime);
			// For example, ElapsedTime 90 with zoomX 0.5 gives x = 50 + 90 / 0.5 = 230.
			double xCoord = LeftMargin + ElapsedTime / zoomX;

			// An unset height (NaN) counts as 0, and the line spans the taller of the canvas and
			// the control.
			double height = double.IsNaN(canvas.Height) ? 0 : canvas.Height;
			double actualHeight = double.IsNaN(ActualHeight) ? 0 : ActualHeight;
			double max = Math.Max(height, actualHeight);
			timeline = new Line
			{
				X1 = xCoord,
				Y1 = 0,
				X2 = xCoord,
				Y2 = max,
				Stroke = new SolidColorBrush(Colors.Black),
				StrokeThickness = 0.5,
				StrokeDashArray = new DoubleCollection { 2, 2 },
				SnapsToDevicePixels = true
			};

			// The line and its label are added only after the text is built, so they appear
			// together or not at all; since both old elements were already removed, an early
			// return leaves no clock on the canvas.
			try
			{
				// int32 can overflow if TimeSpan is too high, so stop the clock..
				if (ElapsedTime >= Double.MaxValue)
					return;
				var seconds = Math.Floor(ElapsedTime);
				if(seconds >= Int32.MaxValue)
					return;
				string text = TimingUtils.GetTimeFromSeconds(Convert.ToInt32(seconds));
				executionTime = new TextBlock
				{
					Text = text,
					FontSize = 9,
					FontWeight = FontWeights.DemiBold,
					Foreground = new SolidColorBrush(Colors.DarkBlue),
					Background = new SolidColorBrush(Colors.White)
				};				
					
				// The label starts 16 pixels left of the line, 2 pixels below the top.
				Canvas.SetLeft(executionTime, xCoord - 16);
				Canvas.SetTop(executionTime, 2);

				canvas.Children.Add(timeline);
				canvas.Children.Add(executionTime);
			}
			catch (OverflowException)
			{
				// when overflow exception is thrown, the clock stops and it does not clutter the chart with bizzare markings
			}
		}

		/// <summary>
		/// Draws the start and end labels, then walks one tick per minute from the first whole
		/// minute. Labels and grid lines appear every stepX minutes, and higher zoomX values pick
		/// wider intervals.
		/// </summary>
		private void DrawTimeline()
		{
			const double oneMinute = 60;
			double thickness = 0.4;
			SolidColorBrush textColor = new SolidColorBrush(Color.FromRgb(40, 40, 40));
			SolidColorBrush lineColor = new SolidColorBrush(Colors.Black);
			SolidColorBrush gridColor = new SolidColorBrush(Colors.LightGray);

			// is there enough space for drawing 60 seconds?
			double stepX;

			// one minute
			if (zoomX <= 1.0)
				stepX = 1;
			// five minutes
			else if (zoomX <= 9.0)
				stepX = 5;
			// 15 minutes
			else if (zoomX <= 26.0)
				stepX = 15;
			// half an hour
			else if (zoomX <= 36.0)
				stepX = 30;
			// hour
			else if (zoomX <= 80.0)
				stepX = 60;
			// two hours
			else if (zoomX <= 100.0)
				stepX = 120;
			// three hours
			else
				stepX = 180;

			// Together with the clamp below, width comes out as exactly five primary screen widths
			// in every branch.
			double width;
			if (double.IsNaN(canvas.Width))
				width = SystemParameters.PrimaryScreenWidth;
			else
				width = Math.Min(canvas.Width, 5 * SystemParameters.PrimaryScreenWidth);

			width = Math.Max(width, 5 * SystemParameters.PrimaryScreenWidth);

			RemoveTimeLabel(executionStartTime);
			RemoveTimeLabel(executionEndTime);

			#region Add the time for execution start and end
			if (ExecutionStartTime != DateTime.MinValue)
			{
				this.executionStartTime = AddTimeLabel(ExecutionStartTime, LeftMargin);
			}

			// The end label's x comes from the EndTime of the last job in collection order.
			if (ExecutionEndTime != DateTime.MinValue)
			{
				double endTimePosition = LeftMargin;
				if (ScheduledJobs.Count > 0 && ScheduledJobs.LastOrDefault() != null)
				{
					endTimePosition = LeftMargin + ScheduledJobs.LastOrDefault().EndTime / zoomX;
				}
				this.executionEndTime = AddTimeLabel(ExecutionEndTime, endTimePosition);
			}
			#endregion

			// The first tick falls on the next whole minute. For example, a start at second 45
			// with zoomX 1 puts it at x = 50 + 15 = 65, with count 1; at second 0 it sits on
			// LeftMargin with count 0.
			double seconds = ExecutionStartTime == DateTime.MinValue ? 0 : ExecutionStartTime.Second;

			int count = seconds == 0 ? 0 : 1;
			double x = seconds == 0 ? LeftMargin : (LeftMargin + (oneMinute - seconds) / zoomX);
			// center axis		
			while (x < width)
			{
				int lineOffset = 26;
				double textOffset = 15;
				double textSize = 9;
				var fontWeight = FontWeights.Normal;
				// time.Minutes is the minute of the hour; the overflow goes into Hours and Days.
				// For example, a start at 10:58 with count 2 gives 60 minutes, so Minutes is 0 and
				// the label reads "11:00".
				TimeSpan time = TimeSpan.FromMinutes(ExecutionStartTime.Minute + count);
				if (time.Minutes % stepX == 0)
				{
					lineOffset = 18;

					textOffset = 15;
					textSize = 9;
					string text = string.Format("{0:D2}", time.Minutes);
					fontWeight = FontWeights.Normal;

					#region hourly ticks
					if (time.Minutes % 60 == 0)
					{
						lineOffset = 15;
						textOffset = 11;
						textSize = 11;
						fontWeight = FontWeights.Bold;
						// thickness is declared outside the loop, so from the first hour mark on,
						// every later tick uses 0.6.
						thickness = 0.6;
						var hour = (ExecutionStartTime.Hour + time.Hours + time.Days * 24) % 24;
						var minutes = time.Minutes;
						text = string.Format("{0:D2}:{1:D2}", hour, minutes);
					}
					#endregion

					TextBlock textBlock = new TextBlock
					{
						Text = text,
						Foreground = textColor,
						FontSize = textSize,
						FontWeight = fontWeight
					};
					Canvas.SetLeft(textBlock, x + 2);
					Canvas.SetTop(textBlock, textOffset);
					timeAxis.Children.Add(textBlock);

					// draw grid line
					Line gridLine = new Line
					{
						X1 = x,
						Y1 = 0,
						X2 = x,
						Y2 = double.IsNaN(canvas.Height) ? ActualHeight : Math.Max(canvas.Height, ActualHeight),
						Stroke = gridColor,
						StrokeThickness = 0.4,
						SnapsToDevicePixels = true
					};
					canvas.Children.Add(gridLine);
				}

				// Tick spacing in minutes: 1 when stepX is 1 or 5, 5 for 15 or 30, 15 for 60, and
				// 60 for 120 or more. It is tested against count, so it is counted from the first
				// tick, not from the full hour.
				double step;
				if (stepX <= 5)
					step = 1;
				else if (stepX >= 120)
					step = 60;
				else if (stepX >= 60)
					step = 15;
				else
					step = 5;

				if (count % step == 0)
				{
					// draw sweep
					Line sweep = new Line
					{
						X1 = x,
						Y1 = lineOffset,
						X2 = x,
						Y2 = 30,
						Stroke = lineColor,
						StrokeThickness = thickness,
						SnapsToDevicePixels = true
					};
					timeAxis.Children.Add(sweep);
				}

				// For example, zoomX 2 spaces the minutes 30 pixels apart.
				double stepSize = oneMinute / zoomX; // oneMinute

				x += stepSize;
				count++;
			}
		}

		/// <summary>
		/// Picks zoom values that fit the end of the last job's last action block into the visible
		/// width and all rows, at 36 pixels each, into the visible height.
		/// </summary>
		private void FitIntoView()
		{
			const int sampleHeight = 36;

			if (ScheduledJobs.Count == 0)
				return;

			ActionBlockViewModel last = ScheduledJobs.Last().GetLastActionBlock();
			if (last == null)
				return;

			// Total seconds of the last job's last action block: its job's start time, plus its
			// own start time, plus its duration.
			int elapsedTime = last.AssociatedJob.StartTime + last.StartTime + last.Duration;
			double seconds = ExecutionStartTime == DateTime.MinValue ? 0 : ExecutionStartTime.Second;

			// Seconds per pixel over the room left after the slider, LeftMargin and 62 pixels; for
			// example, 3000 s over 1000 pixels gives 3.
			double factor = (elapsedTime + seconds) / (ActualWidth - sliderY.ActualWidth - LeftMargin - 62);
			double factorVertical = (ScheduledJobs.Count * sampleHeight) / (ActualHeight - timeAxisScrollViewer.ActualHeight - slider.ActualHeight - TopMargin);

			// A non-positive factor, as from zero elapsed time or too little room, leaves that
			// zoom unchanged.
			if (factor > 0)
				ZoomX = LogScaleToZoomFactorConverter.ConvertBack(factor);
			if (factorVertical > 0)
				ZoomY = LogScaleToZoomFactorConverter.ConvertBack(factorVertical);
		}

		/// <summary>
		/// Moves the view model subscription from the old DataContext to the new one.
		/// </summary>
		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if ((e.OldValue != null) && (e.OldValue is INotifyPropertyChanged))
				((INotifyPropertyChanged)e.OldValue).PropertyChanged -= OnViewModelPropertyChanged;

			if ((e.NewValue != null) && (e.NewValue is INotifyPropertyChanged))
				((INotifyPropertyChanged)e.NewValue).PropertyChanged += OnViewModelPropertyChanged;
		}

		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only "Schedule" triggers a redraw; other view model properties are ignored.
			if (e.PropertyName == "Schedule")
				UpdateView();
		}

		private void OnButtonFitIntoViewChecked(object sender, RoutedEventArgs e)
		{
			// Fits at once; the resulting zoom changes queue redraws through the zoom callbacks.
			if (toggleButtonFitIntoView.IsChecked.Value)
				FitIntoView();
		}

		private void OnControlSizeChanged(object sender, SizeChangedEventArgs e)
		{
			double newWidth = Math.Max(0, e.NewSize.Width);
			// The canvas is kept at least as wide as the control before it is refitted or redrawn.
			canvas.Width = Math.Max(newWidth, canvas.Width);
			if (toggleButtonFitIntoView.IsChecked.Value)
				FitIntoView();
			else
				UpdateView();
		}

		private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			// Keeps the time axis aligned horizontally with the scrolled chart.
			timeAxisScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
		}

		/// <summary>
		/// Groups the three elements made by AddTimeLabel so they can be removed together.
		/// </summary>
		private class TimeUiElement
		{
			public Line Sweep { get; set; }
			public Line GridLine { get; set; }
			public TextBlock TimeLabel { get; set; }
		}
	}
}
