using Telbezo.Palplus.Resources;
using System.Windows;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System;

namespace Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public class App : Application
    {
        internal string[] Arguments;

        protected override void OnStartup(StartupEventArgs e)
        {
            Arguments = e.Args;
        }

		#region "PB Generated Code Section"
		public new void InitializeComponent()
		{
			this.StartupUri = new System.Uri("Pal3Viewer.xaml", System.UriKind.Relative);
		}

		[STAThreadAttribute()]
		[GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCodeAttribute()]
		public static void Main()
		{
			Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.App app = new Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.App();
			app.InitializeComponent();
			app.Run();
		}
		#endregion
	}
}
