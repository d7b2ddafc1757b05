using System.Windows;

namespace Telbezo.Palplus.Integration.Controls.ModelViewer
{
    /// <summary>
    /// Attached properties that mark the parts of a 3D model the viewer moves: a node with an
    /// InteractionRoot starts the interaction model of one scene object (e.g. "Stack"), and the
    /// nodes below it that are Controllable are registered in that model under their Name (e.g.
    /// "LocalTransform"). In a model file:
    /// <code>xmlns:mv="clr-namespace:Telbezo.Palplus.Integration.Controls.ModelViewer;assembly=PalPlusControls"
    /// &lt;ModelVisual3D mv:Extensions.InteractionRoot="Stack"&gt; ...
    /// &lt;TranslateTransform3D mv:Extensions.Controllable="True" mv:Extensions.Name="LocalTransform" /&gt;</code>
    /// </summary>
    public static class Extensions
    {
        public static readonly DependencyProperty InteractionRootProperty =
            DependencyProperty.RegisterAttached("InteractionRoot", typeof(string), typeof(Extensions), new PropertyMetadata(null));

        public static readonly DependencyProperty ControllableProperty =
            DependencyProperty.RegisterAttached("Controllable", typeof(bool), typeof(Extensions), new PropertyMetadata(false));

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.RegisterAttached("Name", typeof(string), typeof(Extensions), new PropertyMetadata(null));

        public static string GetInteractionRoot(DependencyObject element)
        {
            return (string)element.GetValue(InteractionRootProperty);
        }

        public static void SetInteractionRoot(DependencyObject element, string value)
        {
            element.SetValue(InteractionRootProperty, value);
        }

        public static bool GetControllable(DependencyObject element)
        {
            return (bool)element.GetValue(ControllableProperty);
        }

        public static void SetControllable(DependencyObject element, bool value)
        {
            element.SetValue(ControllableProperty, value);
        }

        public static string GetName(DependencyObject element)
        {
            return (string)element.GetValue(NameProperty);
        }

        public static void SetName(DependencyObject element, string value)
        {
            element.SetValue(NameProperty, value);
        }
    }
}
