using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Utilities;
using System.Windows.Forms;

namespace Brimerel.TriPlusII.Controls
{
    /// <summary>user control to configure Method</summary>
    public partial class EditSamplerModuleCtrl
        : UserControl
    {
        #region Constructor

        /// <summary>initialize a new instance of the <see cref="EditSamplerModuleCtrl"/> class</summary>
        public EditSamplerModuleCtrl()
        {
            // Required for designer support.
            InitializeComponent();
            // Docking is set after InitializeComponent, so the hosted control fills this one
            // whatever layout comes from resources.
            lcmspMethodConfigurationCtrl1.Dock = DockStyle.Fill;
        }

        #endregion

        #region Properties

        /// <summary>Gets reference of hosted LCMSP control</summary>
        public LcmspMethodConfigurationCtrl LcmspMethodConfigurationCtrl
        {
            get
            {
                // This returns the hosted instance itself, so callers act on the same control
                // shown here.
                return lcmspMethodConfigurationCtrl1;
            }
        }

        #endregion

        #region Public methods

        /// <summary>set data to this instance</summary>
        /// <param name="methodData">data that would be processed in this instance </param>
        /// <param name="triPlusIIInstrumentData">instrument data passed to the hosted control</param>
        internal void SetData2017(LcTriPlusII2017MethodData methodData, TriPlusIIInstrumentData triPlusIIInstrumentData)
        {
            // This control keeps no copy of its own: data goes straight to and from the hosted
            // control.
            lcmspMethodConfigurationCtrl1.SetData2017(methodData, triPlusIIInstrumentData);
        }

        /// <summary>get data from from this instance </summary>
        /// <param name="methodData">data that would be returned </param>
        internal void GetData2017(LcTriPlusII2017MethodData methodData)
        {
            lcmspMethodConfigurationCtrl1.GetData2017(methodData);
        }
        #endregion

    }
}
