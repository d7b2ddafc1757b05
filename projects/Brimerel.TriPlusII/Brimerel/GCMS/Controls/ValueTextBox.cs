/*
 * Base for text boxes that hold a typed value: derived classes supply parsing and formatting.
 * Value reads by parsing the current Text and writes by formatting into it. Validation runs on
 * leaving the control or on Enter or Tab, and derived classes decide through ValidateError whether
 * to cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brimerel.TriPlusII.Properties;

namespace Brimerel.GCMS.Controls
{
    public abstract class ValueTextBox<T> : TextBox
    {
        #region Private Fields

        /// <summary>
        /// Last value assigned through Value, used only to decide whether to raise ValueChanged, so
        /// edits typed into Text never raise it.
        /// </summary>
        T m_value;

        #endregion

        protected abstract bool TryParseValue(out T result);

        public abstract string FormatValue(T value);

        public ValueTextBox()
        {
            // Calls the overridden FormatValue before the derived constructor body runs, so
            // derived settings such as Format are still unset at this point.
            Value = default(T);
        }

        #region Public Members

        [Category("Appearance")]
        public virtual T Value
        {
            get
            {
                T result;
                // Unparseable or empty text reads as default(T), the same as a real zero.
                return TryParseValue(out result) ? result : default(T);
            }
            set
            {
                Text = FormatValue(value);

                if (!m_value.Equals(value))
                {
                    m_value = value;
                    OnValueChanged();
                }
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsValid
        {
            get
            {
                T result;
                return TryParseValue(out result);
            }
        }

        public string ValidateErrorCaption
        {
            get { return TopLevelControl != null ? TopLevelControl.Text : Resources.ValidateError_Title; }
        }

        #endregion

        #region Public Events

        [Category("Property Changed")]
        public event EventHandler ValueChanged;

        protected virtual bool ValidateError()
        {
            return false;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Enter and Tab run validation in place and are marked handled; OnValidated follows
            // only when nothing cancelled.
            if (e.KeyChar == '\r' || e.KeyChar == '\t')
            {
                var cea = new CancelEventArgs();
                // Call a validating event to simulate leaving the control
                OnValidating(cea);
                if (!cea.Cancel)
                {
                    OnValidated(cea);
                }
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            // Empty text is not an error: it is reset to default(T), formatted. A failing
            // ValidateError selects the text, cancels and skips base.OnValidating, so Validating
            // handlers are not raised.
            if (Text.Length == 0)
            {
                Value = default(T);
            }
            else
            {
                if (ValidateError())
                {
                    SelectAll();
                    e.Cancel = true;
                    return;
                }
            }
            base.OnValidating(e);
        }

        protected void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
