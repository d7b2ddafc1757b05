using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF.Template
{
    /// <summary>
    /// Chooses the editor template for a parameter row from its description's ValueType and
    /// IsEnumeration flag. Items that are not IParameterViewModel get null.
    /// </summary>
    internal class MethodParameterTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template property is assigned from outside. A property left unset makes
        /// SelectTemplate return null for that kind of parameter.
        /// </summary>
        public DataTemplate FloatParameterTemplate { get; set; }
        public DataTemplate TextParameterTemplate { get; set; }
        public DataTemplate EnumParameterTemplate { get; set; }
        public DataTemplate BooleanParameterTemplate { get; set; }
        public DataTemplate MachineObjectReferenceTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var parameterItem = item as IParameterViewModel;

            DataTemplate usedTemplate = null;

            if (parameterItem != null)
            {
                // Order matters here. The exact type checks for bool, Vector and
                // MachineObjectReference run before IsEnumeration, and IsEnumeration runs before
                // string, so an enumeration with string values gets EnumParameterTemplate. Every
                // remaining type falls to FloatParameterTemplate.
                if (parameterItem.ParameterDescription.ValueType == typeof(bool))
                    usedTemplate = BooleanParameterTemplate;
                else if (parameterItem.ParameterDescription.ValueType == typeof (Telbezo.Palplus.Base.Mathematics.Vector))
                    usedTemplate = TextParameterTemplate;
                else if (parameterItem.ParameterDescription.ValueType == typeof (Telbezo.Palplus.Base.MachineObjectReference))
                    usedTemplate = MachineObjectReferenceTemplate;
                else if (parameterItem.ParameterDescription.IsEnumeration)
                    usedTemplate = EnumParameterTemplate;
                else if (parameterItem.ParameterDescription.ValueType == typeof (string))
                    usedTemplate = TextParameterTemplate;
                else
                    usedTemplate = FloatParameterTemplate;
            }

            return usedTemplate;
        }
    }
}
