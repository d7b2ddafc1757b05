// Stand-in for the _3DTools library (assembly 3DTools) with the members the 3D viewer calls: the
// trackball that turns and zooms the camera of a Trackport3D from mouse input on its element.

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Media3D;

namespace _3DTools
{
    /// <summary>
    /// Camera transform driven by the mouse: the camera is scaled (its distance to the centre), then
    /// turned about the centre, then moved so that the centre is the given translation.
    /// </summary>
    public class Trackball
    {
        private readonly Transform3DGroup transform = new Transform3DGroup();
        private readonly ScaleTransform3D scale = new ScaleTransform3D(1, 1, 1);
        private readonly AxisAngleRotation3D rotation = new AxisAngleRotation3D(new Vector3D(0, 1, 0), 0);
        private readonly TranslateTransform3D translation = new TranslateTransform3D();
        private FrameworkElement eventSource;
        private Point previousPosition;
        private Vector3D previousPosition3D = new Vector3D(0, 0, 1);

        public Trackball()
        {
            this.transform.Children.Add(this.scale);
            this.transform.Children.Add(new RotateTransform3D(this.rotation));
            this.transform.Children.Add(this.translation);
        }

        /// <summary>
        /// The camera transform.
        /// </summary>
        internal Transform3D Transform
        {
            get { return this.transform; }
        }

        /// <summary>
        /// The element whose mouse input moves the camera.
        /// </summary>
        internal FrameworkElement EventSource
        {
            get { return this.eventSource; }
            set
            {
                if (this.eventSource != null)
                {
                    this.eventSource.MouseDown -= this.OnMouseDown;
                    this.eventSource.MouseUp -= this.OnMouseUp;
                    this.eventSource.MouseMove -= this.OnMouseMove;
                    this.eventSource.MouseWheel -= this.OnMouseWheel;
                }
                this.eventSource = value;
                if (this.eventSource != null)
                {
                    this.eventSource.MouseDown += this.OnMouseDown;
                    this.eventSource.MouseUp += this.OnMouseUp;
                    this.eventSource.MouseMove += this.OnMouseMove;
                    this.eventSource.MouseWheel += this.OnMouseWheel;
                }
            }
        }

        /// <summary>
        /// Sets the camera: its distance factor, the point it looks at and its rotation about that point.
        /// </summary>
        public void SetCameraTransform(double scale, Vector3D translation, AxisAngleRotation3D rotation)
        {
            this.scale.ScaleX = scale;
            this.scale.ScaleY = scale;
            this.scale.ScaleZ = scale;
            this.translation.OffsetX = translation.X;
            this.translation.OffsetY = translation.Y;
            this.translation.OffsetZ = translation.Z;
            this.rotation.Axis = rotation.Axis;
            this.rotation.Angle = rotation.Angle;
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            Mouse.Capture(this.eventSource, CaptureMode.Element);
            this.previousPosition = e.GetPosition(this.eventSource);
            this.previousPosition3D = this.ProjectToTrackball(this.previousPosition);
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            Mouse.Capture(this.eventSource, CaptureMode.None);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point currentPosition = e.GetPosition(this.eventSource);
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.Turn(currentPosition);
            }
            else if (e.RightButton == MouseButtonState.Pressed)
            {
                this.Zoom(Math.Exp((currentPosition.Y - this.previousPosition.Y) / 100));
            }
            this.previousPosition = currentPosition;
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            this.Zoom(Math.Exp(-e.Delta / 1200.0));
        }

        private void Turn(Point currentPosition)
        {
            Vector3D currentPosition3D = this.ProjectToTrackball(currentPosition);
            Vector3D axis = Vector3D.CrossProduct(this.previousPosition3D, currentPosition3D);
            double angle = Vector3D.AngleBetween(this.previousPosition3D, currentPosition3D);
            this.previousPosition3D = currentPosition3D;
            if (axis.LengthSquared < 1e-12 || double.IsNaN(angle))
            {
                return;
            }

            // The mouse turns the scene, so the camera turns the other way, about the drag axis
            // as seen from the camera (its own frame: applied before the current rotation).
            var delta = new Quaternion(axis, -angle);
            var current = new Quaternion(this.rotation.Axis, this.rotation.Angle);
            Quaternion next = current * delta;
            this.rotation.Axis = next.IsIdentity ? new Vector3D(0, 1, 0) : next.Axis;
            this.rotation.Angle = next.Angle;
        }

        private void Zoom(double factor)
        {
            this.scale.ScaleX *= factor;
            this.scale.ScaleY *= factor;
            this.scale.ScaleZ *= factor;
        }

        /// <summary>
        /// Maps a point of the element onto the unit sphere in front of it.
        /// </summary>
        private Vector3D ProjectToTrackball(Point point)
        {
            double width = Math.Max(this.eventSource.ActualWidth, 1);
            double height = Math.Max(this.eventSource.ActualHeight, 1);
            double x = point.X / (width / 2) - 1;
            double y = 1 - point.Y / (height / 2);
            double z2 = 1 - x * x - y * y;
            return new Vector3D(x, y, z2 > 0 ? Math.Sqrt(z2) : 0);
        }
    }
}
