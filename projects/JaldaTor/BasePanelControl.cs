/*
 * A WinForms user control serving as a Chromeleon panel shows one docked button whose enabled
 * state and tooltip follow the host's connection flag. The host must call SetAdditionalInformation
 * before the first click, because the server name and instrument ID it stores are read when the
 * managers are created. A click lazily builds the virtual-instrument manager, then the
 * direct-control command manager that depends on it, and then runs the overridable LaunchCommand.
 */
using System;
using System.Windows.Forms;

using Brimerel.TriPlusII.Views;
using Brimerel.TriPlusII.Managers;
using Brimerel.TriPlusII.DataObjects;
using Brimerel.TriPlusII.Utilities;

using Dionex.Chromeleon.DDK.V2.Panels;

namespace JaldaTor
{
	public partial class BasePanelControl : UserControl, IPanelControl
	{
		/// <summary>
		/// Created on the first click and kept afterwards; it is protected so that overrides of
		/// LaunchCommand can reach it.
		/// </summary>
		protected DirectControlCommandManager m_DirectControlCommandManager;

		private bool m_Connected = false;
		private int m_InstID = 0;
		private string m_ServerName = "localhost";
		private AppEnvironment m_appEnvironment;
		private VirtualInstrumentManager m_virtualInstrumentManager;
		private ToolTip m_ToolTipInfo;

		public BasePanelControl()
		{
			InitializeComponent();
			m_ToolTipInfo = new ToolTip();
			m_ToolTipInfo.ShowAlways = true;
		}

		protected void SetButtonText(string text)
		{
			btnShowStatus.Text = text;
		}

		public void OnConnectedValueChanged(bool newValue)
		{
			m_Connected = newValue;
			UpdateConnectedToolTip();
			// The button can only be clicked while connected.
			btnShowStatus.Enabled = m_Connected;
		}

		public void OnInstrumentChanged(string newValue)
		{
		}

		public void OnUserHasControlChanged(bool newValue)
		{
		}

		public void SetAdditionalInformation(string additionalInformation)
		{
			// Expects "server$id", e.g. "localhost$3" yields server "localhost" and ID 3; input
			// without '$' makes Params[1] throw, and a non-numeric ID throws FormatException.
			string[] Params = additionalInformation.Split('$');

			m_ServerName = Params[0];
			m_InstID = Int32.Parse(Params[1]);
		}

		public void SetDirectControlProvider(Func<string, string> directControlProvider)
		{
		}

		public void SetRequestDataProvider(Func<string, string> requestDataProvider)
		{
		}

		private void InitVirtualInstrumentManager()
		{
			// Built only once, so server or ID values set after the first click are not applied.
			if (m_virtualInstrumentManager == null)
			{
				// AppEnvironment
				m_appEnvironment = new AppEnvironment();
				m_appEnvironment.InstID = m_InstID;

				// VirtualInstrumentManager
				m_virtualInstrumentManager = new VirtualInstrumentManager();
				m_virtualInstrumentManager.AppEnvironment = m_appEnvironment;
				m_virtualInstrumentManager.IsDirectAccessServer = true;
				m_virtualInstrumentManager.IsUseNetService = false;
				m_virtualInstrumentManager.VirInstService = null;
				m_virtualInstrumentManager.ServerName = m_ServerName;
				m_virtualInstrumentManager.Initialize();
			}
		}

		private void InitTriPlusRSH()
		{
			// Takes the instrument manager and environment, so InitVirtualInstrumentManager must
			// run first.
			if (m_DirectControlCommandManager == null)
			{
				// DirectControlCommandManager
				m_DirectControlCommandManager =
					new DirectControlCommandManager(this, m_virtualInstrumentManager, m_appEnvironment);
			}
		}

		private void btnShowStatus_Click(object sender, EventArgs e)
		{
			try
			{
				InitVirtualInstrumentManager();
				InitTriPlusRSH();
				LaunchCommand();
				// Reached only on success; on failure the exception is logged and the tooltip
				// remains.
				m_ToolTipInfo.RemoveAll();
			}
			catch (Exception ex)
			{
				LogUtility.LogError(ex);
			}
		}

		protected virtual void LaunchCommand()
		{
			m_DirectControlCommandManager.buttonShowTemperaturesAnd3DView_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// UpdateConnectedToolTip
		/// </summary>
		private void UpdateConnectedToolTip()
		{
			// connected
			if (!m_Connected)
			{
				SetToolTip(LCTriPlusRSHResources.Info_NotConnected);
			}
			else
			{
				RemoveOwnedToolTip(LCTriPlusRSHResources.Info_NotConnected);
			}
		}

		private void RemoveOwnedToolTip(string message)
		{
			// Clears only when the current tooltip is this exact message, leaving other text in
			// place.
			if (m_ToolTipInfo.GetToolTip(this) == message)
			{
				m_ToolTipInfo.RemoveAll();
			}
		}

		private void SetToolTip(string message)
		{
			// Never overwrites an existing tooltip.
			if (string.IsNullOrEmpty(m_ToolTipInfo.GetToolTip(this)))
			{
				m_ToolTipInfo.SetToolTip(this, message);
			}
		}
	}
}
