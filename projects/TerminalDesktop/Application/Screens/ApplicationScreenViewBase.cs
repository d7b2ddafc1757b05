/*
 * Keeps a screen view subscribed to its current model's PropertyChanged event, moving the handler
 * from the old model to the new one on each rebind.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Telbezo.Palplus.LocalTerminal.UIFramework;

namespace Telbezo.Palplus.LocalTerminal.Application.Screens
{
    public class ApplicationScreenViewBase : AbstractScreenView
    {
        protected override void BindScreenModel(IScreenModel oldScreen, IScreenModel newScreen)
        {
            base.BindScreenModel(oldScreen, newScreen);

            // Rebinding the same model returns here, after the base call, so the handler is not
            // attached twice.
            if (oldScreen == newScreen)
            {
                return;
            }

            if (newScreen != null)
            {
                newScreen.PropertyChanged += HandlePropertyChanged;
            }

            if (oldScreen != null)
            {
                oldScreen.PropertyChanged -= HandlePropertyChanged;
            }
        }

        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
