namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Windows.Forms;

    using Telbezo.Palplus.Base.Exceptions;

    /// <summary>
    /// The purpose of this class is to provide consistent event signature across formatted list view items
    /// and also ensure consistent exception handling, specifically ensure that exceptions hit the PAL exception handler.
    /// </summary>
    public class PalExceptionEventArgs : EventArgs
    {
        private readonly PalException palException;

        /// <summary>
        /// Initializes a new instance of the <see cref="PalExceptionEventArgs"/> class.
        /// </summary>
        /// <param name="palException">The exception raised.</param>
        public PalExceptionEventArgs(PalException palException)
        {
            // Stored as given, so Exception is null if null was passed.
            this.palException = palException;
        }

        /// <summary>
        /// Gets the Exception .
        /// </summary>
        public PalException Exception
        {
            get
            {
                return this.palException;
            }
        }
    }

    /// <summary>
    /// Provides data for the EditModeChanged event on FormattedListViewItem.
    /// </summary>
    public class EditModeEventArgs : EventArgs
    {
        private readonly EditModeChangeReason reason;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditModeEventArgs"/> class.
        /// </summary>
        /// <param name="reason">The reason why edit mode should be changed.</param>
        public EditModeEventArgs(EditModeChangeReason reason)
        {
            // Receivers use this to tell opening for editing from ending it. LinkListViewItem also
            // sends EndEdit when opening a read-only item for inspection.
            this.reason = reason;
        }

        /// <summary>
        /// Gets the Reason why edit mode should be changed.
        /// </summary>
        public EditModeChangeReason Reason
        {
            get
            {
                return this.reason;
            }
        }
    }
}
