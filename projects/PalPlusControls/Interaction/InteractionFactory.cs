/*
 * Walks a WPF 3D scene tree depth-first and builds the list of InteractionModel objects that it
 * describes. The walk covers viewport children, visuals, their transforms, model content, model
 * groups and transform groups. A node with a non-empty InteractionRoot attached value starts a new
 * model, and that model becomes the current one for everything beneath it. A node marked
 * Controllable that has a non-empty Name is registered into the current model under that name.
 * Controllable nodes with no root above them are ignored. A name used twice under one root throws
 * from RegisterInteractionObject.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace Telbezo.Palplus.Integration.Controls.Interaction
{
    public static class InteractionFactory
    {
        /// <summary>
        /// Each child of the viewport is walked in order, so the returned list holds the roots in
        /// the order a depth-first walk meets them. Throws ArgumentNullException for a null
        /// viewport.
        /// </summary>
        public static IEnumerable<InteractionModel> GetInteractionModels(Viewport3D viewport)
        {
            if (viewport == null)
            {
                throw new System.ArgumentNullException("viewport");
            }

            var interactionModels = new List<InteractionModel>();
            CollectInteractionObjects(viewport, interactionModels);
            return interactionModels;
        }

        /// <summary>
        /// Starts with no current model, so controllable objects above the first root in this
        /// subtree are not collected.
        /// </summary>
        public static IEnumerable<InteractionModel> GetInteractionModels(Visual3D visual)
        {
            if (visual == null)
            {
                throw new System.ArgumentNullException("visual");
            }

            var interactionModels = new List<InteractionModel>();
            CollectInteractionObjects(visual, null, interactionModels);
            return interactionModels;
        }

        private static void CollectInteractionObjects(Viewport3D viewport, List<InteractionModel> interactionModels)
        {
            foreach (var child in viewport.Children)
            {
                CollectInteractionObjects(child, null, interactionModels);
            }
        }

        /// <summary>
        /// The order of the walk is: the visual itself, then its Transform, then (for a
        /// ModelVisual3D) its Content model, then its child visuals.
        /// </summary>
        private static void CollectInteractionObjects(Visual3D visual, InteractionModel currentInteractionModel, List<InteractionModel> interactionModels)
        {
            if (visual==null) return ;

            // The model is passed by ref, so a root found on this visual becomes current for its
            // own transform, content and children. Siblings are unaffected because every recursive
            // call gets its own copy of the parameter.
            InspectDependencyObject(visual, ref currentInteractionModel, interactionModels);
            CollectInteractionObjects(visual.Transform, currentInteractionModel, interactionModels);

            var modelVisual = visual as ModelVisual3D;
            if (modelVisual != null)
            {
                CollectInteractionObjects(modelVisual.Content, currentInteractionModel, interactionModels);

                foreach (var modelVisualChild in modelVisual.Children)
                {                    
                    CollectInteractionObjects(modelVisualChild, currentInteractionModel, interactionModels);
                }
            }
        }

        private static void CollectInteractionObjects(Model3D model, InteractionModel currentInteractionModel, List<InteractionModel> interactionModels)
        {
            if (model == null) return;
            InspectDependencyObject(model, ref currentInteractionModel, interactionModels);
            CollectInteractionObjects(model.Transform, currentInteractionModel, interactionModels);

            var model3dGroup = model as Model3DGroup;
            if (model3dGroup != null)
            {
                foreach (var model3d in model3dGroup.Children)
                {
                    CollectInteractionObjects(model3d, currentInteractionModel, interactionModels);
                }
            }
        }

        private static void CollectInteractionObjects(Transform3D transform, InteractionModel currentInteractionModel, List<InteractionModel> interactionModels)
        {
            if (transform == null) return;
            InspectDependencyObject(transform, ref currentInteractionModel, interactionModels);

            var transform3dGroup = transform as Transform3DGroup;
            if (transform3dGroup != null)
            {
                foreach (var transform3D in transform3dGroup.Children)
                {
                    CollectInteractionObjects(transform3D, currentInteractionModel, interactionModels);
                }
            }
        }

        /// <summary>
        /// The root check runs before the controllable check. A node that is both a root and
        /// controllable is therefore registered into its own new model.
        /// </summary>
        private static void InspectDependencyObject(DependencyObject dependencyObject, ref InteractionModel currentInteractionModel, List<InteractionModel> interactionModels)
        {
            if (dependencyObject== null) return;
 
            var interactionRoot = dependencyObject.GetValue(ModelViewer.Extensions.InteractionRootProperty) as string;
            if (!string.IsNullOrEmpty(interactionRoot))
            {
                  currentInteractionModel = new InteractionModel(interactionRoot);
                  interactionModels.Add(currentInteractionModel);
             }

            var controllableValue = dependencyObject.GetValue(ModelViewer.Extensions.ControllableProperty);
            // The attached value may be unset and come back null, so it is checked before the cast
            // to bool.
            if (controllableValue!=null && (bool)controllableValue )
            {
                var objectName = dependencyObject.GetValue(ModelViewer.Extensions.NameProperty) as string;
                // A controllable object with no current model or with no name is skipped without
                // error.
                if (currentInteractionModel != null && !string.IsNullOrEmpty(objectName))
                {
                    currentInteractionModel.RegisterInteractionObject(objectName, dependencyObject);
                }
            }
        }
    }
}
