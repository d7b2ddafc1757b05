namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Draws an inaccessible space of the robot as a translucent box centred on the origin (the
    /// caller moves it to the centre of the space): red for a space whose owner is not shown in
    /// the scene, light blue for one that belongs to a shown module.
    /// </summary>
    internal class ObstacleElement : ModelVisual3D
    {
        public ObstacleElement(InaccessibleSpaceData obstacle, bool isOwnerUnknown)
        {
            double x = obstacle.Cuboid.Width / 2;
            double y = obstacle.Cuboid.Depth / 2;
            double z = obstacle.Cuboid.Height / 2;

            var mesh = new MeshGeometry3D();
            foreach (var corner in new[]
                     {
                         new Point3D(-x, -y, -z), new Point3D(x, -y, -z), new Point3D(x, y, -z), new Point3D(-x, y, -z),
                         new Point3D(-x, -y, z), new Point3D(x, -y, z), new Point3D(x, y, z), new Point3D(-x, y, z)
                     })
            {
                mesh.Positions.Add(corner);
            }

            // Two triangles per face, wound counter-clockwise seen from outside.
            foreach (int index in new[]
                     {
                         0, 2, 1, 0, 3, 2, // bottom
                         4, 5, 6, 4, 6, 7, // top
                         0, 1, 5, 0, 5, 4, // front
                         1, 2, 6, 1, 6, 5, // right
                         2, 3, 7, 2, 7, 6, // back
                         3, 0, 4, 3, 4, 7  // left
                     })
            {
                mesh.TriangleIndices.Add(index);
            }

            Color color = isOwnerUnknown ? Color.FromArgb(0x80, 0xFF, 0x30, 0x30) : Color.FromArgb(0x50, 0x60, 0xA0, 0xFF);
            var material = new DiffuseMaterial(new SolidColorBrush(color));
            this.Content = new GeometryModel3D(mesh, material) { BackMaterial = material };
        }
    }
}
