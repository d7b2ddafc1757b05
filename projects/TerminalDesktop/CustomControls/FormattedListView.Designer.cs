namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System.ComponentModel;

    public partial class FormattedListView
    {
        /// <summary>
        /// Designer components.
        /// </summary>
        private IContainer components;
    }
}
