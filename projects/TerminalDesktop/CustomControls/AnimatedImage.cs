namespace Telbezo.Palplus.LocalTerminal.CustomControls
{
    using System;
    using System.Drawing;

    /// <summary>
    /// An animation whose frames lie side by side in one bitmap; one frame is current at a time.
    /// </summary>
    public class AnimatedImage
    {
        private readonly Image strip;
        private readonly int frameCount;
        private int currentFrame;

        private AnimatedImage(Image strip, int frameCount)
        {
            this.strip = strip;
            this.frameCount = frameCount;
        }

        /// <summary>
        /// Creates an animation of <paramref name="frameCount"/> frames of equal width from a
        /// bitmap; a missing bitmap gives an empty animation of size 0.
        /// </summary>
        public static AnimatedImage FromBitmap(int frameCount, Image bitmap)
        {
            if (frameCount < 1)
            {
                throw new ArgumentOutOfRangeException("frameCount");
            }

            return new AnimatedImage(bitmap, frameCount);
        }

        /// <summary>
        /// Gets the width of one frame.
        /// </summary>
        public int Width
        {
            get { return strip != null ? strip.Width / frameCount : 0; }
        }

        /// <summary>
        /// Gets the height of a frame.
        /// </summary>
        public int Height
        {
            get { return strip != null ? strip.Height : 0; }
        }

        /// <summary>
        /// Makes the next frame current, starting again after the last one.
        /// </summary>
        public void SelectNextFrame()
        {
            currentFrame = (currentFrame + 1) % frameCount;
        }

        /// <summary>
        /// Draws the current frame at the top left corner of <paramref name="target"/>, at its own
        /// size and clipped to the target.
        /// </summary>
        public void Draw(Graphics graphics, Rectangle target)
        {
            if (graphics == null || strip == null || Width == 0)
            {
                return;
            }

            Rectangle destination = new Rectangle(target.X, target.Y, Math.Min(Width, target.Width), Math.Min(Height, target.Height));
            Rectangle source = new Rectangle(currentFrame * Width, 0, destination.Width, destination.Height);
            graphics.DrawImage(strip, destination, source, GraphicsUnit.Pixel);
        }
    }
}
