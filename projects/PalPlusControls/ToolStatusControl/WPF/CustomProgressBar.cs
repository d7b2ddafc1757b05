/*
 * Draws a horizontal bar of equal-width cells whose colours show how full a percentage is, with a
 * text-only mode for when there is nothing to show. On Loaded the cell list is built and the bar
 * is drawn for the first time. After that, changes to Value, HasNoContent or NoContentText redraw
 * it through value-changed hooks. DrawProgressBar builds a new UniformGrid inside layoutGrid on
 * every call and gives each cell a lower bound that climbs through the good, warning and error
 * thresholds. A cell is left empty once that bound reaches 100 - Value. Changes to other
 * properties, such as colours, thresholds or IsEnabled, appear at the next draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telbezo.Palplus.Integration.Controls.ToolStatusControl.WPF
{
    /// <summary>
    /// One cell of the bar. Its ValueType decides which threshold band it counts toward, and also
    /// its colour when UseOneColor is false.
    /// </summary>
    internal class ProgressBarSegment
    {
        /// <summary>
        /// Overfill selects OverfillColor when cells are coloured by type, but OnLoaded adds only
        /// Good, Warning and Error cells, and DrawProgressBar's band steps count only those three.
        /// </summary>
        public enum ValueTypes
        {
            Good = 0x0,
            Warning = 0x1,
            Error = 0x2,
            Overfill = 0x3,
        }

        public ValueTypes ValueType
        {
            get;
            set;
        }

        /// <summary>
        /// Each cell has a 1-unit border. DrawProgressBar colours this border with the cell's fill
        /// colour and gives the cell interior its background colour.
        /// </summary>
        public readonly Thickness BorderThickness = new Thickness(1);
    }

    /// <summary>
    /// Custom progress bar control
    /// </summary>
    public class CustomProgressBar : Border
    {
        /// <summary>
        /// Becomes the Border's fixed child in OnLoaded. Each draw clears it and adds a fresh
        /// stepsGrid.
        /// </summary>
        readonly Grid layoutGrid = new Grid();
        /// <summary>
        /// Replaced on every draw by a new one-row grid: one column per cell, or a single column
        /// for the no-content label.
        /// </summary>
        UniformGrid stepsGrid = new UniformGrid();
        /// <summary>
        /// Built by OnLoaded and empty before then, so a draw that happens before Loaded adds
        /// nothing.
        /// </summary>
        List<ProgressBarSegment> progressBarSegments = new List<ProgressBarSegment>();

        public CustomProgressBar()
        {
            // Cells are created only when the element loads, so the first real drawing happens in
            // OnLoaded.
            Loaded += this.OnLoaded;

            // An IsEnabled change does not trigger a redraw here. The dimmed look is applied at
            // the next draw.
            this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(CustomProgressBar_IsEnabledChanged);

            // Value, HasNoContent and NoContentText each redraw the bar as soon as they change. No
            // other property has such a hook.
            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(ValueProperty, typeof(CustomProgressBar)).AddValueChanged(this,
                                                                          (o, e) => { this.DrawProgressBar(); });

            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(HasNoContentProperty, typeof(CustomProgressBar)).AddValueChanged(this,
                                                                          (o, e) => { this.DrawProgressBar(); });

            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(NoContentTextProperty, typeof(CustomProgressBar)).AddValueChanged(this,
                                                                          (o, e) => { this.DrawProgressBar(); });
        }

        void CustomProgressBar_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The segment list is rebuilt on each load from ProgressBarTypeValue. Changing the type
            // later does not change the segment count. Normal gives 7 Good, 2 Warning and 1 Error
            // cell (10 in all). Any other type gives 3 Good, 1 Warning and 1 Error (5 in all).
            this.progressBarSegments.Clear();
            this.progressBarSegments.Add(new ProgressBarSegment { ValueType = ProgressBarSegment.ValueTypes.Good });
            this.progressBarSegments.Add(new ProgressBarSegment { ValueType = ProgressBarSegment.ValueTypes.Good });
            this.progressBarSegments.Add(new ProgressBarSegment { ValueType = ProgressBarSegment.ValueTypes.Good });

            if (this.ProgressBarTypeValue.Equals(ProgressBarType.Normal))
            {
                this.progressBarSegments.Add(new ProgressBarSegment { ValueType = ProgressBarSegment.ValueTypes.Good });
                this.progressBarSegments.Add(new ProgressBarSegment { ValueType = ProgressBarSegment.ValueTypes.Good });
                this.progressBarSegments.Add(new ProgressBarSegment { ValueType = ProgressBarSegment.ValueTypes.Good });
                this.progressBarSegments.Add(new ProgressBarSegment { ValueType = ProgressBarSegment.ValueTypes.Good });
                this.progressBarSegments.Add(new ProgressBarSegment { ValueType = ProgressBarSegment.ValueTypes.Warning });
            }

            this.progressBarSegments.Add(new ProgressBarSegment { ValueType = ProgressBarSegment.ValueTypes.Warning });
            // ProgressBarSegments returns this same list, so this line adds to it just like the
            // lines above.
            this.ProgressBarSegments.Add(new ProgressBarSegment { ValueType = ProgressBarSegment.ValueTypes.Error });

            this.BorderThickness = new Thickness(1);
            // A local false is written only when no binding, style or local value has set
            // UseOverfillPattern, so a value supplied by the host is kept.
            if (DependencyPropertyHelper.GetValueSource(this, UseOverfillPatternProperty).BaseValueSource == BaseValueSource.Default)
            {
                this.UseOverfillPattern = false;
            }

            this.BorderBrush = System.Windows.Media.Brushes.Black;
            // layoutGrid becomes the Border's single child here. Later draws only replace what is
            // inside it.
            this.Child = this.layoutGrid;

            this.DrawProgressBar();
        }

        #region Dependency Properties

        /// <summary>
        /// Value is read as an inverse: the filled share is 100 - Value percent. Value 30 fills
        /// 70%, Value 0 fills every cell, and Value 100 leaves every cell empty.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(CustomProgressBar), new PropertyMetadata(0.0));

        public double Value
        {
            get { return (double)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// When true, every cell is solid OverfillColor whatever Value is, and no cell is marked
        /// empty.
        /// </summary>
        public static readonly DependencyProperty UseOverfillPatternProperty = DependencyProperty.Register("UseOverfillPattern", typeof(bool), typeof(CustomProgressBar), new PropertyMetadata(false));

        public bool UseOverfillPattern
        {
            get { return (bool)this.GetValue(UseOverfillPatternProperty); }
            set { this.SetValue(UseOverfillPatternProperty, value); }
        }

        /// <summary>
        /// This is the unfilled background fill color of the bar.
        /// </summary>
        public static readonly DependencyProperty EmptyFillColorProperty = DependencyProperty.Register("EmptyFillColor", typeof(System.Windows.Media.Color), typeof(CustomProgressBar), new PropertyMetadata(System.Windows.Media.Colors.GhostWhite));

        /// <summary>
        /// This is the unfilled background fill color of the bar.
        /// </summary>
        public System.Windows.Media.Color EmptyFillColor
        {
            get { return (System.Windows.Media.Color)this.GetValue(EmptyFillColorProperty); }
            set { this.SetValue(EmptyFillColorProperty, value); }
        }

        public static readonly DependencyProperty ShowEmptyBorderProperty = DependencyProperty.Register("ShowEmptyBorder", typeof(bool), typeof(CustomProgressBar), new PropertyMetadata(true));

        /// <summary>
        /// When false, an empty cell's border also takes EmptyFillColor, so the empty cell shows no
        /// outline in its band colour.
        /// </summary>
        public bool ShowEmptyBorder
        {
            get { return (bool)this.GetValue(ShowEmptyBorderProperty); }
            set { this.SetValue(ShowEmptyBorderProperty, value); }
        }

        /// <summary>
        /// Whether all segments are filled with one colour chosen by the current value.
        /// </summary>
        public static readonly DependencyProperty UseOneColorProperty = DependencyProperty.Register("UseOneColor", typeof(bool), typeof(CustomProgressBar), new PropertyMetadata(true));

        /// <summary>
        /// The default is true, so per-band colours such as WarningFillColor and ErrorFillColor
        /// appear only after this is set to false.
        /// </summary>
        public bool UseOneColor
        {
            get { return (bool)this.GetValue(UseOneColorProperty); }
            set { this.SetValue(UseOneColorProperty, value); }
        }

        /// <summary>
        /// This is the fill colour of the filled progress bar section when it is smaller than the warning / error thresholds.
        /// </summary>
        public static readonly DependencyProperty GoodFillColorColorProperty = DependencyProperty.Register("GoodFillColor", typeof(System.Windows.Media.Color), typeof(CustomProgressBar), new PropertyMetadata(System.Windows.Media.Colors.LimeGreen));

        /// <summary>
        /// This is the fill colour of the filled progress bar section when it is smaller than the warning / error thresholds.
        /// </summary>
        public System.Windows.Media.Color GoodFillColor
        {
            get { return (System.Windows.Media.Color)this.GetValue(GoodFillColorColorProperty); }
            set { this.SetValue(GoodFillColorColorProperty, value); }
        }

        /// <summary>
        /// This is the fill colour of the filled progress bar section when it is smaller than the error thresholds.
        /// </summary>
        public static readonly DependencyProperty WarningFillColorColorProperty = DependencyProperty.Register("WarningFillColor", typeof(System.Windows.Media.Color), typeof(CustomProgressBar), new PropertyMetadata(System.Windows.Media.Colors.Yellow));

        /// <summary>
        /// Gets or sets the warning fill color.
        /// </summary>
        public System.Windows.Media.Color WarningFillColor
        {
            get { return (System.Windows.Media.Color)this.GetValue(WarningFillColorColorProperty); }
            set { this.SetValue(WarningFillColorColorProperty, value); }
        }

        /// <summary>
        /// This is the fill colour of the filled progress bar section when it is greater than the warning thresholds, but smaller than the full value.
        /// </summary>
        public static readonly DependencyProperty ErrorFillColorProperty = DependencyProperty.Register("ErrorFillColor", typeof(System.Windows.Media.Color), typeof(CustomProgressBar), new PropertyMetadata(System.Windows.Media.Colors.Orange));

        /// <summary>
        /// Gets or sets the error fill color.
        /// </summary>
        public System.Windows.Media.Color ErrorFillColor
        {
            get { return (System.Windows.Media.Color)this.GetValue(ErrorFillColorProperty); }
            set { this.SetValue(ErrorFillColorProperty, value); }
        }

        /// <summary>
        /// This is the fill colour of the filled progress bar section when it is greater than the thresholds.
        /// </summary>
        public static readonly DependencyProperty OverfillColorProperty = DependencyProperty.Register("OverfillColor", typeof(System.Windows.Media.Color), typeof(CustomProgressBar), new PropertyMetadata(System.Windows.Media.Colors.Orange));

        /// <summary>
        /// This is the fill colour of the filled progress bar section when it is greater than the thresholds.
        /// </summary>
        public System.Windows.Media.Color OverfillColor
        {
            // GetOneColor also returns this colour above the warning threshold, so with
            // UseOneColor a nearly full bar shows OverfillColor rather than ErrorFillColor.
            get { return (System.Windows.Media.Color)this.GetValue(OverfillColorProperty); }
            set { this.SetValue(OverfillColorProperty, value); }
        }

        /// <summary>
        /// The value that indicates that the progress is in the good zone. (value in % => 0% - 100%)
        /// </summary>
        public static readonly DependencyProperty UpperGoodValueProperty = DependencyProperty.Register("UpperGoodValue", typeof(double), typeof(CustomProgressBar), new PropertyMetadata(70.0));

        /// <summary>
        /// Also the upper edge of the Good cells: DrawProgressBar divides this value evenly among
        /// them. The default 70 over the 7 Good cells of a Normal bar gives 10 per cell.
        /// </summary>
        public double UpperGoodValue
        {
            get { return (double)this.GetValue(UpperGoodValueProperty); }
            set { this.SetValue(UpperGoodValueProperty, value); }
        }

        /// <summary>
        /// The value that indicates that the progress is in the warining zone. (value in % => 0% - 100%)
        /// </summary>
        public static readonly DependencyProperty UpperWarningValueProperty = DependencyProperty.Register("UpperWarningValue", typeof(double), typeof(CustomProgressBar), new PropertyMetadata(90.0));

        /// <summary>
        /// The Warning cells share the span from UpperGoodValue up to this value. With the defaults
        /// on a Normal bar that is (90 - 70) / 2 = 10 per cell.
        /// </summary>
        public double UpperWarningValue
        {
            get { return (double)this.GetValue(UpperWarningValueProperty); }
            set { this.SetValue(UpperWarningValueProperty, value); }
        }

        /// <summary>
        /// The highest thresholded value that may be currently shown.
        /// </summary>
        public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register("MaximumValue", typeof(double), typeof(CustomProgressBar), new PropertyMetadata(100.0));

        /// <summary>
        /// Upper edge of the Error cells, which share MaximumValue - UpperWarningValue: (100 - 90)
        /// / 1 = 10 with the defaults. Once a cell's lower bound reaches this value, the bound
        /// stops advancing.
        /// </summary>
        internal double MaximumValue
        {
            get { return (double)this.GetValue(MaximumValueProperty); }
            set { this.SetValue(MaximumValueProperty, value); }
        }

        public static readonly DependencyProperty HasNoContentProperty = DependencyProperty.Register("HasNoContent", typeof(bool), typeof(CustomProgressBar), new PropertyMetadata(false));

        /// <summary>
        /// When true, all cells are replaced by a single grey label that shows NoContentText.
        /// </summary>
        public bool HasNoContent
        {
            get { return (bool)this.GetValue(HasNoContentProperty); }
            set { this.SetValue(HasNoContentProperty, value); }
        }

        /// <summary>
        /// Font size of the no-content label; NoContentHeight below sets the label's height.
        /// Changing either takes effect only at the next draw.
        /// </summary>
        public static readonly DependencyProperty NoContentFontSizeProperty = DependencyProperty.Register("NoContentFontSize", typeof(int), typeof(CustomProgressBar), new PropertyMetadata(8));

        public int NoContentFontSize
        {
            get { return (int)this.GetValue(NoContentFontSizeProperty); }
            set { this.SetValue(NoContentFontSizeProperty, value); }
        }

        public static readonly DependencyProperty NoContentHeightProperty = DependencyProperty.Register("NoContentHeight", typeof(int), typeof(CustomProgressBar), new PropertyMetadata(20));

        public int NoContentHeight
        {
            get { return (int)this.GetValue(NoContentHeightProperty); }
            set { this.SetValue(NoContentHeightProperty, value); }
        }

        public static readonly DependencyProperty NoContentTextProperty = DependencyProperty.Register("NoContentText", typeof(string), typeof(CustomProgressBar), new PropertyMetadata(string.Empty));

        /// <summary>
        /// This text and HasNoContent redraw the bar at once when they change.
        /// </summary>
        public string NoContentText
        {
            get { return (string)this.GetValue(NoContentTextProperty); }
            set { this.SetValue(NoContentTextProperty, value); }
        }

        #endregion

        /// <summary>
        /// Returns the live list, not a copy. Changes to it show at the next draw, but the next
        /// Loaded clears the list and builds it again.
        /// </summary>
        internal IList<ProgressBarSegment> ProgressBarSegments
        {
            get
            {
                return this.progressBarSegments;
            }
        }

        /// <summary>
        /// In this class it is read only in OnLoaded, where it chooses between 10 and 5 cells.
        /// </summary>
        public static readonly DependencyProperty ProgressBarTypeValueProperty = DependencyProperty.Register("ProgressBarTypeValue", typeof(ProgressBarType), typeof(CustomProgressBar), new PropertyMetadata(ProgressBarType.Normal));

        public ProgressBarType ProgressBarTypeValue
        {
            get { return (ProgressBarType)this.GetValue(ProgressBarTypeValueProperty); }
            set { this.SetValue(ProgressBarTypeValueProperty, value); }
        }

        public static readonly DependencyProperty ProgressBarColorTypeProperty = DependencyProperty.Register("ProgressBarColorTypeValue", typeof(ProgressBarColorType), typeof(CustomProgressBar), new PropertyMetadata(ProgressBarColorType.Happy));

        public ProgressBarColorType ProgressBarColorTypeValue
        {
            get { return (ProgressBarColorType)this.GetValue(ProgressBarColorTypeProperty); }
            set { this.SetValue(ProgressBarColorTypeProperty, value); }
        }

        /// <summary>
        /// Rebuilds the bar from scratch. It clears layoutGrid, works out each band's per-cell
        /// step, and then adds one bordered cell per segment, coloured by the current options.
        /// </summary>
        public void DrawProgressBar()
        {
            // Any exception raised while drawing is caught and ignored. Cells added before the
            // exception stay in place.
            try
            {
                this.layoutGrid.Children.Clear();

                // Before Loaded there are no cells, so the grid stays empty.
                if (this.ProgressBarSegments.Count <= 0)
                {
                    return;
                }

                int goodValuesCount = this.ProgressBarSegments.Count(p => p.ValueType == ProgressBarSegment.ValueTypes.Good);
                // Per-cell width of each band, in percent. A Normal bar gives 10, 10 and 10; any
                // other type gives 70/3 ≈ 23.33, 20 and 10. Because this is float arithmetic,
                // dividing by a zero count gives Infinity or NaN instead of throwing. The cells
                // OnLoaded builds always include at least one of each band.
                float goodValuesMultiplicator = (float)this.UpperGoodValue / goodValuesCount;
                int warningValuesCount = this.ProgressBarSegments.Count(p => p.ValueType == ProgressBarSegment.ValueTypes.Warning);
                float warningValuesMultiplicator = ((float)this.UpperWarningValue - (float)this.UpperGoodValue) / warningValuesCount;
                int errorValuesCount = this.ProgressBarSegments.Count(p => p.ValueType == ProgressBarSegment.ValueTypes.Error);
                float errorValuesMultiplicator = ((float)this.MaximumValue - (float)this.UpperWarningValue) / errorValuesCount;

                // Lower bound, in percent, of the cell being drawn. After each cell it grows by
                // the step of the band that bound falls in.
                float stepValue = 0;

                if (this.HasNoContent)
                {
                    // Label mode uses a single cell spanning the whole bar. The band steps
                    // computed above are not used in this mode.
                    this.stepsGrid = new UniformGrid { Columns = 1, Rows = 1 };

                    this.stepsGrid.Children.Add(new Label
                    {
                        Height = this.NoContentHeight,
                        FontSize = this.NoContentFontSize,
                        Content = this.NoContentText,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                        VerticalAlignment = System.Windows.VerticalAlignment.Center,
                        VerticalContentAlignment = System.Windows.VerticalAlignment.Center,
                        HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center,
                        Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Gray)
                    });

                    this.layoutGrid.Children.Add(this.stepsGrid);
                }
                else
                {
                    // One equal-width column per cell. The bar's own Height is copied, and it
                    // stays NaN (auto) unless it has been set.
                    this.stepsGrid = new UniformGrid { Columns = this.ProgressBarSegments.Count, Rows = 1 };
                    this.stepsGrid.Height = this.Height;
                    this.stepsGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    this.stepsGrid.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                    this.layoutGrid.Children.Add(this.stepsGrid);

                    foreach (ProgressBarSegment progressBarSegment in this.ProgressBarSegments)
                    {
                        // fillColor becomes the cell's border brush and backgroundColor its
                        // interior. The two colours differ only for empty cells while
                        // ShowEmptyBorder is true.
                        System.Windows.Media.Color fillColor = this.GoodFillColor;
                        System.Windows.Media.Color backgroundColor;

                        if (this.UseOverfillPattern)
                        {
                            fillColor = this.OverfillColor;
                            backgroundColor = this.OverfillColor;
                        }
                        else
                        {
                            if (this.UseOneColor)
                            {
                                // Every cell gets the same colour, taken from Value, whatever the
                                // cell's band is.
                                fillColor = this.GetOneColor(this.Value);
                            }
                            else if (progressBarSegment.ValueType == ProgressBarSegment.ValueTypes.Warning)
                            {
                                fillColor = this.WarningFillColor;
                            }
                            else if (progressBarSegment.ValueType == ProgressBarSegment.ValueTypes.Error)
                            {
                                fillColor = this.ErrorFillColor;
                            }
                            else if (progressBarSegment.ValueType == ProgressBarSegment.ValueTypes.Overfill)
                            {
                                fillColor = this.OverfillColor;
                            }

                            backgroundColor = fillColor;

                            // A cell is empty once its lower bound reaches the unfilled share. On
                            // a Normal bar with default thresholds and Value 30, the bounds run 0,
                            // 10, ... 90 and 100 - 30 = 70. So the cells with bounds 70, 80 and 90
                            // are empty and the first 7 are filled.
                            if ((100 - this.Value) <= stepValue)
                            {
                                backgroundColor = this.EmptyFillColor;

                                if (this.ShowEmptyBorder == false)
                                {
                                    fillColor = backgroundColor;
                                }
                            }
                        }

                        if (this.IsEnabled == false)
                        {
                            // Color is a struct, so setting alpha to 100 (out of 255) changes only
                            // these local copies. The bar's outer border is also set to
                            // half-opaque black, and this setting is repeated on each pass of the
                            // loop.
                            fillColor.A = 100;
                            backgroundColor.A = 100;
                            this.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black) { Opacity = .5 };
                        }
                        else
                        {
                            this.BorderBrush = ((System.Windows.Media.Brush)new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black));
                        }

                        // Margin is taken from the bar's Padding, so Padding sets the gap around
                        // each cell.
                        this.stepsGrid.Children.Add(new Border
                        {
                            BorderThickness = progressBarSegment.BorderThickness,
                            BorderBrush = new System.Windows.Media.SolidColorBrush(fillColor),
                            Margin = this.Padding,
                            Background = new System.Windows.Media.SolidColorBrush(backgroundColor)
                        });

                        // With Normal defaults the bound moves 0→10→…→70 by the good step, then
                        // 70→80→90 by the warning step, then 90→100 by the error step. Once the
                        // bound reaches MaximumValue it no longer changes.
                        if (stepValue < this.UpperGoodValue)
                        {
                            stepValue = stepValue + goodValuesMultiplicator;
                        }
                        else if (stepValue < this.UpperWarningValue)
                        {
                            stepValue = stepValue + warningValuesMultiplicator;
                        }
                        else if (stepValue < this.MaximumValue)
                        {
                            stepValue = stepValue + errorValuesMultiplicator;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps the filled share, 100 - value, to a colour: up to UpperGoodValue gives
        /// GoodFillColor, up to UpperWarningValue gives WarningFillColor, and above that gives
        /// OverfillColor. With the defaults, Value 40 gives 60 and the good colour, Value 25 gives
        /// 75 and the warning colour, and Value 5 gives 95 and the overfill colour.
        /// </summary>
        private System.Windows.Media.Color GetOneColor(double value)
        {
            double newValue = 100 - value;

            if (newValue <= this.UpperGoodValue)
            {
                return this.GoodFillColor;
            }

            if (newValue > this.UpperGoodValue && newValue <= this.UpperWarningValue)
            {
                return this.WarningFillColor;
            }

            return this.OverfillColor;
        }
    }
}
