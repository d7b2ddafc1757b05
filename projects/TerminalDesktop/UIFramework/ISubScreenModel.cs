/*
 * Model for a sub-screen that can be shown, raises property-change notifications, and exposes its
 * parent application screen model and terminal controller.
 */
using System.ComponentModel;
using Telbezo.Palplus.LocalTerminal.Application.Main;
using Telbezo.Palplus.LocalTerminal.Application.Screens;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    public interface ISubScreenModel : INotifyPropertyChanged
    {
        void Show();
        ApplicationScreenModelBase ParentScreen { get; }
        TerminalController Controller { get; }
    }
}
