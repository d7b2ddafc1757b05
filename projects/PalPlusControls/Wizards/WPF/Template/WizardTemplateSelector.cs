/*
 * Chooses the DataTemplate for a wizard step from its view model type. Needle type steps and
 * syringe change steps get their special templates, and everything else, including null, falls
 * back to ImageTemplate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using Telbezo.Palplus.Integration.Controls.Wizards.ViewModel;

namespace Telbezo.Palplus.Integration.Controls.Wizards.WPF.Template
{
    public class WizardTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SpecialSyringeChangeTemplate { get; set; }
        public DataTemplate SpecialNeedleTypeTemplate { get; set; }
        public DataTemplate ImageTemplate { get; set; }

        public override DataTemplate SelectTemplate( object item, DependencyObject container )
        {
            if( item == null )
            {
                return ImageTemplate;
            }
            try
            {
                // An item that is not a WizardStepViewModelBase throws InvalidCastException here,
                // and the catch turns that into ImageTemplate.
                var step = ( WizardStepViewModelBase )item;

                if( step is WizardStepViewModelSpecialNeedleType )
                {
                    return SpecialNeedleTypeTemplate;
                }

                return step is WizardStepViewModelSpecialSyringeChange ? SpecialSyringeChangeTemplate : ImageTemplate;
            }
            catch( Exception )
            {
                return ImageTemplate;
            }
        }
    }
}
