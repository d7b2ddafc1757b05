namespace Brimerel.TriPlusII.Views
{
    using System.Windows.Forms;

    using Brimerel.TriPlusII.Controls;

    /// <summary>
    /// Asks for the syringe, rack and position of the vial whose barcode is read.
    /// </summary>
    public class BarcodeVialDialog : CommandDialog
    {
        private readonly BarcodeVialCtrl m_MainControl = new BarcodeVialCtrl();

        public BarcodeVialDialog()
            : base("Read Barcode")
        {
            m_MainControl.AutoSize = true;
            AddControlRow(m_MainControl);
            AddButtons();
        }

        /// <summary>
        /// The control with the choices.
        /// </summary>
        public BarcodeVialCtrl MainControl
        {
            get { return m_MainControl; }
        }
    }
}
