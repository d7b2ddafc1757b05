// Stand-in for the _3DTools library (assembly 3DTools) with the members the 3D viewer calls: a
// Trackport3D element that shows a Viewport3D through a perspective camera which the user turns and
// zooms with the mouse (see Trackball).

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace _3DTools
{
    /// <summary>
    /// Shows a 3D scene (<see cref="Viewport"/>) whose camera is moved by a <see cref="Trackball"/>:
    /// drag with the left button to turn, with the right button or the wheel to zoom.
    /// </summary>
    public class Trackport3D : UserControl
    {
        private readonly Viewport3D viewport;
        private readonly Trackball trackball;

        public Trackport3D()
        {
            var camera = new PerspectiveCamera
            {
                Position = new Point3D(0, 0, 4),
                LookDirection = new Vector3D(0, 0, -1),
                UpDirection = new Vector3D(0, 1, 0),
                FieldOfView = 45,
                NearPlaneDistance = 0.01,
                FarPlaneDistance = 100
            };
            this.viewport = new Viewport3D { Camera = camera, ClipToBounds = true };
            this.trackball = new Trackball();
            camera.Transform = this.trackball.Transform;

            // The border is transparent, not null, so that it gets the mouse over empty space too.
            var eventSource = new Border { Background = Brushes.Transparent, Child = this.viewport };
            this.trackball.EventSource = eventSource;
            this.Content = eventSource;
        }

        /// <summary>
        /// The viewport that holds the scene; callers add their visuals to its children.
        /// </summary>
        public Viewport3D Viewport
        {
            get { return this.viewport; }
        }

        /// <summary>
        /// The trackball that moves the camera of <see cref="Viewport"/>.
        /// </summary>
        public Trackball Trackball
        {
            get { return this.trackball; }
        }
    }
}
