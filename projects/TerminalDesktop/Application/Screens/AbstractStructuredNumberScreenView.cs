/*
 * WinForms view that shows a structured number as SelectableValueControl instances, which derived
 * views supply through NumberControls, plus an instruction label and a help label. Model
 * notifications come in through HandlePropertyChanged. Edit-state changes from a control go back
 * through HandleEditStateChanged, which writes the value and the edit flag into the model. Derived
 * views react through DoNumberChanged and DoEditStateChanged.
 */
namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using CustomControls;
    using NLog;

    /// <summary>
    /// a base class for views which are structured numbers should be create from.
    /// </summary>
    public class AbstractStructuredNumberScreenView : ApplicationScreenViewBase
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.Application.Screens.EnterStructuredNumberScreenView");

        private IContainer components;
        private Label instructionLabel;
        private Label helpLabel;

        public AbstractStructuredNumberScreenView()
        {
            InitializeComponent();
            UseScreenControlNavigation = true;
            instructionLabel.UseCompatibleTextRendering = true;
            helpLabel.UseCompatibleTextRendering = true;
        }

        public AbstractStructuredNumberScreenModel EnterStructuredNumberScreenModel
        {
            // Null when the attached screen model is not an AbstractStructuredNumberScreenModel.
            get { return ScreenModel as AbstractStructuredNumberScreenModel; }
        }

        /// <summary>
        /// Set by derived views; it must hold at least as many controls as the model's Number has
        /// elements, with control i matching element i.
        /// </summary>
        protected SelectableValueControl[] NumberControls { get; set; }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Number"))
            {
                // Copies element i into control i, then lets the subclass react before the labels
                // are reloaded.
                for (int index = 0; index < EnterStructuredNumberScreenModel.Number.Length; index++)
                {
                    NumberControls[index].Value = EnterStructuredNumberScreenModel.Number[index];
                }

                DoNumberChanged();
                instructionLabel.Text = EnterStructuredNumberScreenModel.InstructionText;
                helpLabel.Text = EnterStructuredNumberScreenModel.HelpText;
                return;
            }

            if (e.PropertyName.Equals("NumberEditingCancelled"))
            {
                foreach (SelectableValueControl control in NumberControls)
                {
                    if (control.IsEditing)
                    {
                        control.CancelEdit();
                    }
                }
            }
        }

        protected virtual void HandleEditStateChanged(object sender, EventArgs e)
        {
            SelectableValueControl control = sender as SelectableValueControl;
            if (control != null)
            {
                // The control's Tag carries its position in both NumberControls and the model
                // array; for example, Tag "2" updates element 2 of each.
                int index = Convert.ToInt32(control.Tag, CultureInfo.InvariantCulture);
                // Edit mode is set first, so the model raises ActionsChanged before the value is
                // written back.
                EnterStructuredNumberScreenModel.IsInEditMode = NumberControls[index].IsEditing;
                EnterStructuredNumberScreenModel.Number[index] = (int)NumberControls[index].Value;
                DoEditStateChanged(control);
            }
        }

        protected virtual void DoEditStateChanged(SelectableValueControl control)
        {
        }

        protected virtual void DoNumberChanged()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.instructionLabel = new Label();
            this.helpLabel = new Label();
            this.SuspendLayout();
            // 
            // instructionLabel
            // 
            this.instructionLabel.Location = new Point(3, 3);
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.Size = new Size(234, 41);
            this.instructionLabel.Text = "Press Enter to edit a field and press Ok if finished.";
            // 
            // helpLabel
            // 
            this.helpLabel.Location = new Point(3, 135);
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Size = new Size(234, 70);
            // 
            // AbstractStructuredNumberScreenView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.helpLabel);
            this.Controls.Add(this.instructionLabel);
            this.Name = "AbstractStructuredNumberScreenView";
            this.Size = new Size(240, 270);
            this.ResumeLayout(false);
        }
    }
}
