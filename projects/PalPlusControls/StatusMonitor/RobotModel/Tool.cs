/*
 * Tool part that binds to its visual and transform and resets its translation to zero. On attach
 * and detach it adds its visual to, or removes it from, the parent's AttachVisual, and logs each
 * change at debug level. Attach and detach do nothing unless the visual, the parent and the
 * parent's AttachVisual all exist.
 */
using Telbezo.Palplus.Base;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class Tool : Part
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        protected override void InitializeSpatial()
        {
            var interactionModel = InteractionModel;
            // The visual is registered under the root name and the transform under
            // "LocalTransform"; a missing key throws.
            MainVisual = (interactionModel.GetInteractionObject(interactionModel.InteractionRoot) as System.Windows.Media.Media3D.ModelVisual3D);
            TransformObject = interactionModel.GetInteractionObject("LocalTransform") as System.Windows.Media.Media3D.TranslateTransform3D;
            // The tool starts at the origin of its parent.
            Translation = new System.Windows.Media.Media3D.Vector3D(0.0, 0.0, 0.0);
        }

        protected override void UpdateData()
        {
        }

        protected override void UpdateSpatial()
        {
        }

        protected override void OnAttach()
        {
            if (MainVisual != null && Parent != null && Parent.AttachVisual != null)
            {
                Parent.AttachVisual.Children.Add(MainVisual);
                logger.Debug("Attach Tool. Parent {0}. MainVisual {1}", Parent, MainVisual);
            }
        }

        protected override void OnDetach()
        {
            if (MainVisual != null && Parent != null && Parent.AttachVisual != null)
            {
                Parent.AttachVisual.Children.Remove(MainVisual);
                logger.Debug("Detach Tool. Parent {0}. MainVisual {1}", Parent, MainVisual);
            }
        }
    }
}
