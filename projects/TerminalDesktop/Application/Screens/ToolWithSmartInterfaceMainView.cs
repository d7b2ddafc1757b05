/*
 * Builds a WinForms screen for a tool with a smart consumable, stacked in three parts. A top panel
 * shows either the consumable's name, location, remaining-samples and remaining-days rows with
 * tiled bars, or a free info text. Below it sits the inherited parameter list, holding link items
 * to the machine and smart consumable details and then the model's parameters. A bottom label
 * shows help text. CreateView builds all of this once in a fixed order. HandlePropertyChanged
 * rebuilds only the top panel when InfoText changes and sets the bottom label when HelpText
 * changes, and both redo the vertical layout so each part starts just below the one above.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.LocalTerminal.CustomControls;
    using Telbezo.Palplus.PalPlusObjects.MachineObjects;
    using Telbezo.Palplus.Resources;

    public sealed class ToolWithSmartInterfaceMainView : ParameterEditScreenViewBase
    {
        /// <summary>
        /// Smallest height, in pixels, given to the text of the info label, however little the
        /// measured text needs.
        /// </summary>
        private const int LBL_MIN_HEIGHT = 16;
        /// <summary>
        /// Extra pixels added to the info label's computed text height.
        /// </summary>
        private const int VERT_MARGIN = 8;

        /// <summary>
        /// Docked to the top; its child controls are cleared and rebuilt on each refresh, and its
        /// height is set to fit the last row added.
        /// </summary>
        private readonly Panel panelTop;
        /// <summary>
        /// Docked to the bottom and shows the model's help text; LayoutLabelBottom stretches it
        /// upward to meet the parameter list.
        /// </summary>
        private readonly Label labelBottom;

        /// <summary>
        /// Disposed together with the view in Dispose when it is set.
        /// </summary>
        private IContainer components;

        public ToolWithSmartInterfaceMainView()
        {
            this.InitializeComponent();

            this.UseScreenControlNavigation = false;

            this.panelTop = new Panel();
            this.labelBottom = new Label();

            this.panelTop.Name = "panelTop";
            this.labelBottom.Name = "labelBottom";

            this.panelTop.BackColor = this.BackColor;
            this.labelBottom.BackColor = this.BackColor;

            this.ParameterList.Font = this.DefaultFontRegular;
            // Starting height only; LayoutParameterList replaces it once the list holds items.
            this.ParameterList.Size = new Size(this.ParameterList.Size.Width, 74);

            this.AutoScaleMode = AutoScaleMode.Inherit;

            // Both docked controls are added inside one suspended layout pass, so docking is
            // resolved once on ResumeLayout.
            this.SuspendLayout();
                
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Size = new Size(this.panelTop.Size.Width, 23);

            this.labelBottom.Dock = DockStyle.Bottom;
            this.labelBottom.Size = new Size(this.labelBottom.Size.Width, 23);

            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.labelBottom);

            this.ResumeLayout(); 
        }

        protected override void  HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
 	        if (e.PropertyName.Equals("InfoText"))
            {
                // The text is read now and captured by the queued action, so the action uses the
                // value current when the event fired.
                string infoText = this.ParameterEditScreenModel?.InfoText ?? string.Empty;

                // An empty info text brings the wear-level rows back; a non-empty one replaces
                // them in the top panel.
                if (string.IsNullOrEmpty(infoText))
                {                    
                    // BeginInvoke queues the rebuild on the UI thread without blocking the caller,
                    // since the event may arrive on another thread.
                    this.BeginInvoke(new Action(() =>
                        {
                            this.SuspendLayout();

                            this.panelTop.Controls.Clear();

                            // Only the top panel is rebuilt here; the parameter list items stay as
                            // they are and are only moved and resized to follow the new panel
                            // height.
                            this.CreateOrUpdateWearLevelView();

                            if (this.CanLayoutParameterList())
                            {
                                this.LayoutParameterList();
                            }

                            // Must run after the list layout, because the bottom label is sized
                            // from the list's new bottom edge.
                            this.LayoutLabelBottom();

                            this.ResumeLayout(true);
                        }));
                }
                else
                {   
                    this.BeginInvoke(new Action(() =>
                        {
                            this.SuspendLayout();

                            this.panelTop.Controls.Clear();

                            this.UpdateInfoText(infoText);

                            if (this.CanLayoutParameterList())
                            {
                                this.LayoutParameterList();
                            }

                            this.LayoutLabelBottom();

                            this.ResumeLayout(true);
                        }));
                }
            }

            if (e.PropertyName.Equals("HelpText"))
            {
                string helpText = this.ParameterEditScreenModel?.HelpText ?? string.Empty;

                // Invoke blocks the raising thread until the label text is set on the UI thread.
                this.Invoke(new Action(() =>
                    {
                        this.labelBottom.Text = helpText;
                    }));
            }

            // Runs for every property name, after this view's own handling.
            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// The order is needed: the top panel is filled first so its final height is known, the
        /// list is filled before CanLayoutParameterList checks it, and LayoutParameterList places
        /// the list below the panel. The bottom label is sized last from the list's bottom edge.
        /// </summary>
        protected override void CreateView()
        {
            this.SuspendLayout();

            this.panelTop.Controls.Clear();

            this.CreateOrUpdateWearLevelView();

            this.CreateDetailsView();

            this.CreateSmartConsumableDetailsView();

            this.CreateParameterView();

            if (this.CanLayoutParameterList())
            {
                this.LayoutParameterList();
            }

            this.LayoutLabelBottom();

            this.ResumeLayout(true);
        }

        /// <summary>
        /// Lays out the top panel in rows of 17 pixels with 3-pixel gaps. Worked example with a
        /// panel 306 wide: w is 300, the name label is 225 wide at x 3 and the location label 75
        /// wide at x 229. wLeft is 165 and wRight is 135 for the samples and days rows. Each
        /// control is looked up by Name and created only if absent.
        /// </summary>
        private void CreateOrUpdateWearLevelView()
        {
            if (this.ScreenModel is ToolWithSmartInterfaceMainModel screenModel)
            {
                // Tracks the lowest row placed so far; each new row starts 3 pixels under it, and
                // the panel height is taken from it at the end.
                Label tmpLabel = null;

                // Keeps a 3-pixel margin on each side of the panel.
                int w = (int)Math.Round(this.panelTop.Width - 6d);
                int wLeft = (int)Math.Round(0.55 * w);
                int wRight = (int)Math.Round(0.45 * w);

                string text = screenModel.ConsumableProductName ?? "-";

                Label labelConsumableProductName = this.panelTop.Controls.OfType<Label>().FirstOrDefault(label => label.Name == "labelConsumableProductName");

                if (labelConsumableProductName == null)
                {
                    labelConsumableProductName = new Label()
                                                 {
                                                     TextAlign = ContentAlignment.TopLeft,
                                                     Font = this.DefaultFontBold,
                                                     Location = new Point(3, 3),
                                                     Size = new Size((int)Math.Round(0.75 * w), 17),
                                                     Text = text
                                                 };
                    labelConsumableProductName.Name = "labelConsumableProductName";
                    this.panelTop.Controls.Add(labelConsumableProductName);
                }

                tmpLabel = labelConsumableProductName;

                text = screenModel.ToolLocation ?? "-";

                Label labelToolLocation = this.panelTop.Controls.OfType<Label>().FirstOrDefault(label => label.Name == "labelToolLocation");

                if (labelToolLocation == null)
                {
                    labelToolLocation = new Label()
                                        {
                                            TextAlign = ContentAlignment.TopRight,
                                            Font = this.DefaultFontRegular,
                                            Location = new Point(labelConsumableProductName.Right + 1, labelConsumableProductName.Top),
                                            Size = new Size((int)Math.Round(0.25 * w), 17),
                                            Text = text
                                        };
                    labelToolLocation.Name = "labelToolLocation";
                    this.panelTop.Controls.Add(labelToolLocation);
                }
                else
                {
                    labelToolLocation.Text = text;
                }
                
                Label labelRemainingSamples = this.panelTop.Controls.OfType<Label>().FirstOrDefault(label => label.Name == "labelRemainingSamples");

                text = screenModel.RemainingSamplesAsText;

                // A null text leaves out the whole row, so the days row moves up into its place.
                if (text != null)
                {
                    if (labelRemainingSamples == null)
                    {
                        labelRemainingSamples = new Label()
                                                {
                                                    TextAlign = ContentAlignment.TopLeft,
                                                    Font = this.DefaultFontRegular,
                                                    Location = new Point(3, tmpLabel.Bottom + 3),
                                                    Size = new Size(wLeft, 17),
                                                    Text = text
                                                };
                        labelRemainingSamples.Name = "labelRemainingSamples";
                        this.panelTop.Controls.Add(labelRemainingSamples);
                    }
                    else
                    {
                        labelRemainingSamples.Text = text;
                    }

                    tmpLabel = labelRemainingSamples;
                }

                Label labelRemainingDays = this.panelTop.Controls.OfType<Label>().FirstOrDefault(label => label.Name == "labelRemainingDays");

                text = screenModel.RemainingDaysAsText;

                if (text != null)
                {
                    if (labelRemainingDays == null)
                    {
                        labelRemainingDays = new Label()
                                             {
                                                 TextAlign = ContentAlignment.TopLeft,
                                                 Font = this.DefaultFontRegular,
                                                 Location = new Point(3, tmpLabel.Bottom + 3),
                                                 Size = new Size(wLeft, 17),
                                                 Text = text
                                             };
                        labelRemainingDays.Name = "labelRemainingDays";
                        this.panelTop.Controls.Add(labelRemainingDays);
                    }
                    else
                    {
                        labelRemainingDays.Text = text;
                    }

                    tmpLabel = labelRemainingDays;
                }

                // The bar is placed to the right of labelRemainingSamples and takes its height, so
                // a wear level needs the remaining-samples text to be non-null as well.
                if (screenModel.WearLevel.HasValue)
                {
                    int wearLevel = screenModel.WearLevel.Value;

                    CustomProgressBar cpb = this.panelTop.Controls.OfType<CustomProgressBar>().FirstOrDefault(progressBar => progressBar.Name == "wearLevelBarSamples");
                
                    if (cpb == null)
                    {
                        // Value is capped at 100. The colour is green up to 60, yellow from 61 to
                        // 100 and orange above 100. For example, 130 fills the bar fully and shows
                        // it in orange.
                        cpb = new CustomProgressBar()
                              {
                                  Location = new Point(labelRemainingSamples.Right + 1, labelRemainingSamples.Top),
                                  Size = new Size(wRight, labelRemainingSamples.Height),
                                  Minimum = 0,
                                  Maximum = 100,
                                  NumberOfTiles = 5,
                                  Value = wearLevel > 100 ? 100 : wearLevel,
                                  ForegroundColor = wearLevel <= 60 ? Color.FromArgb(0, 255, 0) : wearLevel <= 100 ? Color.FromArgb(255, 255, 0) : Color.FromArgb(255, 140, 0),
                              };
                        cpb.Name = "wearLevelBarSamples";
                        this.panelTop.Controls.Add(cpb);
                    }
                    else
                    {
                        cpb.Value = wearLevel > 100 ? 100 : wearLevel;
                        cpb.ForegroundColor = wearLevel <= 60 ? Color.FromArgb(0, 255, 0) : wearLevel <= 100 ? Color.FromArgb(255, 255, 0) : Color.FromArgb(255, 140, 0);
                    }
                }

                // Same clamping and colour bands as the wear-level bar. This bar sits next to
                // labelRemainingDays, so it needs the remaining-days text to be non-null.
                if (screenModel.SpentDaysAsPercentage.HasValue)
                {
                    int days = screenModel.SpentDaysAsPercentage.Value;

                    CustomProgressBar cpb = this.panelTop.Controls.OfType<CustomProgressBar>().FirstOrDefault(progressBar => progressBar.Name == "wearLevelBarDays");
                
                    if (cpb == null)
                    {
                        cpb = new CustomProgressBar()
                              {
                                  Location = new Point(labelRemainingDays.Right + 1, labelRemainingDays.Top),
                                  Size = new Size(wRight, labelRemainingDays.Height),
                                  Minimum = 0,
                                  Maximum = 100,
                                  NumberOfTiles = 5,
                                  Value = days > 100 ? 100 : days,
                                  ForegroundColor = days <= 60 ? Color.FromArgb(0, 255, 0) : days <= 100 ? Color.FromArgb(255, 255, 0) : Color.FromArgb(255, 140, 0),
                              };
                        cpb.Name = "wearLevelBarDays";
                        this.panelTop.Controls.Add(cpb);
                    }
                    else
                    {
                        cpb.Value = days > 100 ? 100 : days;
                        cpb.ForegroundColor = days <= 60 ? Color.FromArgb(0, 255, 0) : days <= 100 ? Color.FromArgb(255, 255, 0) : Color.FromArgb(255, 140, 0);
                    }
                }

                // With both optional rows present: the name row ends at 20, the samples row runs
                // from 23 to 40 and the days row from 43 to 60, giving a panel height of 63.
                this.panelTop.Height = tmpLabel.Bottom + 3;
            }
        }

        /// <summary>
        /// Adds a label with the info text and estimates its wrapped height. The single-line width
        /// is divided by the usable width (panel width minus 6) and rounded up to whole lines, then
        /// multiplied by the line height, with a floor of LBL_MIN_HEIGHT plus VERT_MARGIN. For
        /// example, a text 700 pixels wide in a panel 306 wide gives 3 lines; at 15 pixels per line
        /// that is 45 + 8 = 53, and the panel becomes 59 high.
        /// </summary>
        private void UpdateInfoText(string infoText)
        {
            Label labelInfoText = new Label()
                                  {
                                      TextAlign = ContentAlignment.TopLeft,
                                      Font = this.DefaultFontRegular,
                                      Location = new Point(3, 3)
                                  };
            labelInfoText.Name = "labelInfoText";
            
            this.panelTop.Controls.Add(labelInfoText);

            // The Graphics object is needed only for MeasureString and is disposed at the end of
            // the block.
            using (Graphics g = this.panelTop.CreateGraphics())
            {
                SizeF size = g.MeasureString(infoText, labelInfoText.Font);

                double height = Math.Ceiling((double)(size.Width / (this.panelTop.Size.Width - 6)));

                labelInfoText.Size = new Size(this.panelTop.Size.Width, (int)Math.Max(height * size.Height, LBL_MIN_HEIGHT) + VERT_MARGIN);

                labelInfoText.Text = infoText;
            }

            this.panelTop.Height = labelInfoText.Bottom + 3;
        }

        /// <summary>
        /// Adds the first list item, a link to the tool's own details carrying a reference to the
        /// model's machine object. It is read-only when the model says it cannot be edited.
        /// </summary>
        private void CreateDetailsView()
        {
            if (this.ScreenModel is ToolWithSmartInterfaceMainModel screenModel)
            {
                string caption = TerminalResources.FieldCaption_Details;

                var machineObject = screenModel.MachineObject;
            
                LinkListViewItem item = new LinkListViewItem();
                item.DataObject = machineObject.GetReference();
                item.Caption = caption;
                item.IsReadOnly = !screenModel.CanBeEdited;
                item.Click += this.HandleDetailsEntered;
                item.SelectionChanged += this.HandleSelectionChanged;
                this.ParameterList.AddItem(item);
            }
        }

        /// <summary>
        /// Adds a link item for the smart consumable. The caption is picked by type: syringe, SPME,
        /// otherwise "-". A null smart object leaves DataObject null, which
        /// HandleSmartConsumableDetailsEntered checks for.
        /// </summary>
        private void CreateSmartConsumableDetailsView()
        {
            if (this.ScreenModel is ToolWithSmartInterfaceMainModel screenModel)
            {
                var smartObject = screenModel.SmartObject;

                var smartObjectName = smartObject is ISmartSyringe
                               ? TerminalResources.FieldCaption_SmartSyringeDetails
                               : smartObject is ISmartSpme
                                     ? TerminalResources.FieldCaption_SmartSPMEDetails
                                     : "-";
            
                LinkListViewItem item = new LinkListViewItem();
                item.DataObject = smartObject?.GetReference();
                item.Caption = smartObjectName;
                item.IsReadOnly = !screenModel.CanBeEdited;
                item.Click += this.HandleSmartConsumableDetailsEntered;
                item.SelectionChanged += this.HandleSelectionChanged;
                this.ParameterList.AddItem(item);
            }
        }

        /// <summary>
        /// Leaves it to the model to show the tool details.
        /// </summary>
        private void HandleDetailsEntered(object sender, EventArgs e)
        {
            (this.ScreenModel as ToolWithSmartInterfaceMainModel)?.ShowDetails();
        }

        private void HandleSmartConsumableDetailsEntered(object sender, EventArgs e)
        {
            if (sender is LinkListViewItem item)
            {
                // The cast expects DataObject to hold a MachineObjectReference or null; a null
                // reference means no smart object, so nothing is opened.
                var smartObjectReference = (MachineObjectReference)item.DataObject;

                if (smartObjectReference != null)
                {
                    (this.ScreenModel as ToolWithSmartInterfaceMainModel)?.ShowChild(smartObjectReference);
                }
            }
        }

        /// <summary>
        /// Adds parameter items only when the model has at least one; the items are appended after
        /// the two link items.
        /// </summary>
        protected override void CreateParameterView()
        {
            var parameters = (this.ScreenModel as ToolWithSmartInterfaceMainModel)?.Parameters;

            if (parameters != null && parameters.Any())
            {
                this.CreateParameterView(parameters);
            }
        }

        /// <summary>
        /// An empty list keeps its previous size and position.
        /// </summary>
        private bool CanLayoutParameterList()
        {
            return this.ParameterList.Items.Any();
        }

        /// <summary>
        /// The list's height depends on two things. heightAdd runs from -1 to +1 depending on the
        /// two separators. The list is first resized to six rows, and IsScrollingNeeded is read
        /// after that resize. When scrolling is needed, the list gets six rows plus 26 pixels,
        /// unless that is taller than all the items. Otherwise it gets exactly the items plus 2
        /// pixels.
        /// </summary>
        private void LayoutParameterList()
        {
            Size tmpSize = this.ParameterList.Size;
            int heightAdd = -1;
            heightAdd += this.ParameterList.ShowTopSeparator ? 1 : 0;
            heightAdd += this.ParameterList.ShowBottomSeparator ? 1 : 0;

            int height = 6 * this.ParameterList.ItemHeight + heightAdd;
            // Starts one pixel under the top panel, so it follows the panel's height after each
            // rebuild.
            this.ParameterList.Location = new Point(0, this.panelTop.Bottom + 1);
            this.ParameterList.Size = new Size(tmpSize.Width, height);

            int heightList;

            if (this.ParameterList.IsScrollingNeeded)
            {
                // With ItemHeight 30 and both separators shown, this is 180 + 1 + 26 = 207. That
                // height is kept for 8 items (240), but 6 items (180) fall back to 183.
                heightList = 6 * this.ParameterList.ItemHeight + heightAdd + 26;

                if (heightList > this.ParameterList.Items.Count() * this.ParameterList.ItemHeight)
                {
                    heightList = this.ParameterList.Items.Count() * this.ParameterList.ItemHeight + heightAdd + 2;
                }
            }
            else
            {
                // For example, 3 items of height 30 with both separators shown give 90 + 1 + 2 =
                // 93.
                heightList = this.ParameterList.Items.Count() * this.ParameterList.ItemHeight + heightAdd + 2;
            }

            this.ParameterList.Size = new Size(tmpSize.Width, heightList);
        } 

        /// <summary>
        /// The label is docked to the bottom, so its bottom edge stays put while its height
        /// changes. The new height makes its top land one pixel under the list. For example, a
        /// bottom edge at 400 and a list ending at 250 give a height of 149.
        /// </summary>
        private void LayoutLabelBottom()
        {
            this.labelBottom.Size = new Size(this.labelBottom.Size.Width, this.labelBottom.Bottom - (this.ParameterList.Bottom + 1));
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not from the finalizer path.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the view's name and scaling mode inside a suspended layout. ResumeLayout(false)
        /// applies no layout yet, because the constructor adds the docked controls afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Name = "ToolWithSmartInterfaceMainView";
            this.ResumeLayout(false);
        }
    }
}
