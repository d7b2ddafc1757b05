using System;

namespace Telbezo.Palplus.Integration.Controls.Infrastructure
{
    /// <summary>
    /// Maps the zoom sliders (0 to 1) on a logarithmic scale to the zoom factor of the chart, in
    /// seconds per point: 0 shows 0.1 s per point, 1 shows 200 s per point, the default 0.3 about
    /// one second per point.
    /// </summary>
    public static class LogScaleToZoomFactorConverter
    {
        private const double MinimumFactor = 0.1;
        private const double MaximumFactor = 200.0;

        /// <summary>
        /// Slider value to zoom factor; values outside 0..1 are taken as 0 or 1.
        /// </summary>
        public static double Convert(double value)
        {
            value = Math.Max(0.0, Math.Min(1.0, value));
            return MinimumFactor * Math.Pow(MaximumFactor / MinimumFactor, value);
        }

        /// <summary>
        /// Zoom factor to slider value; factors outside the range give 0 or 1.
        /// </summary>
        public static double ConvertBack(double factor)
        {
            if (!(factor > MinimumFactor))
            {
                return 0.0;
            }
            double value = Math.Log(factor / MinimumFactor) / Math.Log(MaximumFactor / MinimumFactor);
            return Math.Min(1.0, value);
        }
    }
}
