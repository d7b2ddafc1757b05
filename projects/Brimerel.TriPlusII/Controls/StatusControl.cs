using System.Windows.Forms;
using Brimerel.TriPlusII.Services;
using Brimerel.TriPlusII.Utilities;

namespace Brimerel.TriPlusII.Controls
{
	/// <summary>
	/// Shows the status of the autosampler: state, status message, last error and versions.
	/// </summary>
	public class StatusControl : UserControl
	{
		private readonly TableLayoutPanel m_Layout = new TableLayoutPanel();
		private readonly Label m_Status = new Label();
		private readonly Label m_StatusMessage = new Label();
		private readonly Label m_LastError = new Label();
		private readonly Label m_Versions = new Label();

		public StatusControl()
		{
			m_Layout.Dock = DockStyle.Fill;
			m_Layout.ColumnCount = 2;
			m_Layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			m_Layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			AddRow("Status:", m_Status);
			AddRow("Message:", m_StatusMessage);
			AddRow(ResourceUtility.GetString("General_LastError") + ":", m_LastError);
			AddRow("Versions:", m_Versions);
			Controls.Add(m_Layout);
		}

		/// <summary>
		/// Shows the given status.
		/// </summary>
		public void UpdateStatus(TriPlusIIStatusData statusData)
		{
			m_Status.Text = statusData.IsAlive ? statusData.VirInstStatus.ToString() : ResourceUtility.GetString("General_Status_Disconnected");
			m_StatusMessage.Text = statusData.StatusMessage;
			m_LastError.Text = statusData.LastError;
			m_Versions.Text = string.Format("Hardware {0}, firmware {1}", statusData.HardwareVersion, statusData.FirmwareVersion);
		}

		private void AddRow(string label, Label value)
		{
			value.AutoSize = true;
			m_Layout.Controls.Add(new Label { Text = label, AutoSize = true }, 0, m_Layout.RowCount);
			m_Layout.Controls.Add(value, 1, m_Layout.RowCount);
			m_Layout.RowCount++;
		}
	}
}
