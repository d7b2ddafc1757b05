using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brimerel.TriPlusII.DataObjects;

namespace Brimerel.TriPlusII.Controls
{
	/// <summary>
	/// Lets the user pick a method or template (TemplateCtrl) and the modules the method uses
	/// (LcmspMethodConfigurationCtrl).
	/// </summary>
	public class SelectModulesCtrl : UserControl
	{
		private readonly TemplateCtrl m_TemplateCtrl = new TemplateCtrl();
		private readonly LcmspMethodConfigurationCtrl m_LcmspMethodConfigurationCtrl = new LcmspMethodConfigurationCtrl();

		public SelectModulesCtrl()
		{
			SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
			m_TemplateCtrl.Dock = DockStyle.Fill;
			m_LcmspMethodConfigurationCtrl.Dock = DockStyle.Fill;
			split.Panel1.Controls.Add(m_TemplateCtrl);
			split.Panel2.Controls.Add(m_LcmspMethodConfigurationCtrl);
			Controls.Add(split);

			m_TemplateCtrl.ClickItem += (sender, e) => { if (ClickItem != null) ClickItem(this, e); };
			m_TemplateCtrl.DoubleClickItem += (sender, e) => { if (DoubleClickItem != null) DoubleClickItem(this, e); };
		}

		/// <summary>
		/// Raised when a method or template is clicked.
		/// </summary>
		public event EventHandler ClickItem;

		/// <summary>
		/// Raised when a method or template is double-clicked.
		/// </summary>
		public event EventHandler DoubleClickItem;

		/// <summary>
		/// The list of methods and templates.
		/// </summary>
		public TemplateCtrl TemplateCtrl
		{
			get { return m_TemplateCtrl; }
		}

		/// <summary>
		/// The modules of the method.
		/// </summary>
		public LcmspMethodConfigurationCtrl LcmspMethodConfigurationCtrl
		{
			get { return m_LcmspMethodConfigurationCtrl; }
		}

		/// <summary>
		/// Fills the method and template list and the module choices.
		/// </summary>
		public void SetData2017(LcTriPlusII2017MethodData methodData, TriPlusIIInstrumentData triPlusIIInstrumentData, List<KeyValuePair<eWorkingMode, string>> methodNames, bool addMethodTemplates, bool addSystemOrUserTemplates)
		{
			m_TemplateCtrl.SetData2017(methodData, methodNames, addMethodTemplates, addSystemOrUserTemplates);
			m_LcmspMethodConfigurationCtrl.SetData2017(methodData, triPlusIIInstrumentData);
		}
	}
}
