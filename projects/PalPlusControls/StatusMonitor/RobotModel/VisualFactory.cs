namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System.IO;
    using System.Windows.Markup;
    using System.Windows.Media.Media3D;

    /// <summary>A static factory for creating 3D models.</summary>
    internal static class VisualFactory
    {
        #region Methods

        /// <summary>Gets stream of specific resource.</summary>
        /// <param name="name">Name of resource.</param>
        /// <returns>Stream with resource.</returns>
        static private Stream GetResourceStream(string name)
        {
            // The manifest resource name is "<namespace>.<name>.xaml". For example, "Stack"
            // resolves to
            // "Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.Resources.Stack.xaml".
            return typeof(Robot).Assembly.GetManifestResourceStream(
                string.Format(
                "{0}.{1}.xaml", "Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.Resources", name));
        }

        /// <summary>The create visual.</summary>
        /// <param name="name">The name.</param>
        /// <returns>The <see cref="ModelVisual3D"/>.</returns>
        internal static ModelVisual3D CreateVisual(string name)
        {
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();
            // StartNew already started the stopwatch, and calling Start on a running stopwatch
            // does not reset it.
            stopWatch.Start();

            using (Stream stream = GetResourceStream(name))
            {
                if (stream != null)
                {
                    // Each call parses the XAML again, so every spatial gets its own visual tree.
                    // Null is returned when the resource is missing or its root is not a
                    // ModelVisual3D.
                    ModelVisual3D result = XamlReader.Load(stream) as ModelVisual3D;
                    SpatialFactory.logger.Trace("Visual {0} load in {1} ms", name, stopWatch.ElapsedMilliseconds);
                    return result;
                }
            }

            return null;
        }

        #endregion
    }
}
