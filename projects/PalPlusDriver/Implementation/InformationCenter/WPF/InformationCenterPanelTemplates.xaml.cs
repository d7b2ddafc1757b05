/*
 * A ResourceDictionary subclass with only an empty constructor; it adds nothing to the base
 * dictionary's behavior.
 */
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration;
using Telbezo.Palplus.Integration.Controls.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.InformationCenter.WPF
{
    public class InformationCenterPanelTemplates : ResourceDictionary
    {
        public InformationCenterPanelTemplates()  
        {
        }


    }
}
