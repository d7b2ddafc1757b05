#region Using Directives

using global::System.Windows.Media.Media3D;

#endregion

namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
    internal class CameraPosition
    {
        public CameraPosition(double axisLengthX)
        {
            // Centres the camera on the X axis, so a 1.5 axis length gives an X offset of 0.75.
            Translation = new Vector3D(axisLengthX / 2, 0.075, -0.07);
            // Axes shorter than 1.5 get the smaller scale; exactly 1.5 takes the larger one.
            if (axisLengthX < 1.5)
            {
                Scale = 0.39;
            }
            else
            {
                Scale = 0.57;
            }
            // Linear in the X axis length; for example a length of 1.0 gives 23.677 - 5.2675 =
            // 18.4095, and 2.0 gives 13.142.
            AxisAngle = (axisLengthX * -5.2675) + 23.677;

            AngleRotation = new Vector3D(-0.25, -0.97, -0.02);
        }

        /// <summary>
        /// Gets the camera position supplied for the 3D model.
        /// </summary>
        public Vector3D Translation { get; private set; }

        /// <summary>
        /// Gets the camera orientation supplied for the 3D model.
        /// </summary>
        public Vector3D AngleRotation { get; private set; }

        /// <summary>
        /// Gets the camera scale supplied for the 3D model.
        /// </summary>
        public double Scale { get; private set; }

        /// <summary>
        /// Gets the axis angle.
        /// </summary>
        /// <value>The axis angle.</value>
        public double AxisAngle { get; private set; }
    }
}
