/*
 * Holds the text, color, enabled flag and a free Tag for one entry of the colored list and combo
 * controls. It raises PropertyChanged only when a value really changes, so those controls can
 * repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace Brimerel.GCMS.Controls
{
    public class ColoredListBoxItem : INotifyPropertyChanged
    {
        #region PrivateFields

        string _text = string.Empty;

        bool _enabled = true;

        Color _color = Color.Black;

        void FireChangeEvent(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Public Members

        public event PropertyChangedEventHandler PropertyChanged;

        public object Tag { get; set; }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // Exact, case-sensitive comparison: setting the same text again raises nothing.
                if (!_text.Equals(value))
                {
                    _text = value;
                    FireChangeEvent("Text");
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    FireChangeEvent("Enabled");
                }
            }
        }

        public Color Color
        {
            get
            {
                // A disabled item reports SystemColors.GrayText whatever color was set; the stored
                // color comes back once it is enabled again, and toggling Enabled raises only an
                // Enabled change.
                return Enabled ? _color : SystemColors.GrayText;
            }
            set
            {
                if (!_color.Equals(value))
                {
                    _color = value;
                    FireChangeEvent("Color");
                }
            }
        }
        #endregion
    }
}
