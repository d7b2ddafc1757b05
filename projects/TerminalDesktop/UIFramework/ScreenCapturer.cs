/*
 * Saves a rectangle of the screen as a numbered PNG file in a directory, one new file per Capture
 * call. Capture creates the directory if needed, GetFilePath picks the next number from the newest
 * existing file for the prefix, and CaptureInternal copies the screen pixels with BitBlt. It uses
 * the coredll entry points on Windows CE and the user32 and gdi32 ones otherwise. IO and Win32
 * errors are logged and not passed on to the caller.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

using Telbezo.Palplus.Base;

using NLog;

namespace Telbezo.Palplus.LocalTerminal.UIFramework
{
    public class ScreenCapturer
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.LocalTerminal.UIFramework.ScreenCapturer");

        /// <summary>
        /// The SRCCOPY raster operation passed to BitBlt, which copies source pixels to the
        /// destination unchanged.
        /// </summary>
        public const int SourceCopy = 0xCC0020;

        [DllImport("coredll.dll", EntryPoint = "GetDesktopWindow", SetLastError = true)]
        private static extern IntPtr GetDesktopWindowCE();

        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow", SetLastError = true)]
        private static extern IntPtr GetDesktopWindow();

        [DllImport("coredll.dll", EntryPoint = "GetWindowDC", SetLastError = true)]
        private static extern IntPtr GetWindowDCCE(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetWindowDC", SetLastError = true)]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("coredll.dll", EntryPoint = "ReleaseDC")]
        private static extern int ReleaseDCCE(IntPtr hWnd, IntPtr hDC);

        [DllImport("coredll.dll", EntryPoint = "BitBlt")]
        private static extern bool BitBltCE(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwROP);

        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwROP);

        /// <summary>
        /// Directory creation, file lookup and capture share one try block, so an IO or Win32
        /// failure in any of them is logged instead of thrown; other exception types still
        /// propagate.
        /// </summary>
        public static void Capture(string robotName, string directory, Rectangle rectangle)
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                CaptureInternal(GetFilePath(robotName, directory), rectangle);
            } 
            catch (IOException exception)
            {
                logger.ErrorException("Could not capture screen.", exception);
            }
            catch (Win32Exception exception)
            {
                logger.ErrorException("Error while capturing screen.", exception);
            }
        }

        /// <summary>
        /// Returns the next numbered file name, such as robot_005.png after robot_004.png, based on
        /// the newest existing file for this prefix (last written; of equally new files the last by name).
        /// </summary>
        private static string GetFilePath(string prefix, string directory)
        {
            List<string> knownFiles = new List<string>(Directory.GetFiles(directory, prefix + "_*.png"));
            knownFiles = knownFiles.OrderBy(File.GetLastWriteTimeUtc).ThenBy(f => f, StringComparer.OrdinalIgnoreCase).ToList();

            string fileName = knownFiles.LastOrDefault();
            if (fileName != null)
            {
                fileName = Path.GetFileName(fileName);
            }

            // Default not found
            if (fileName == null || fileName.Length != prefix.Length + 8)
            {
                // A usable name is the prefix plus 8 characters: "_", three digits and ".png". For
                // example "robot" (5) needs 13, so "robot_1234.png" is ignored. With no usable
                // file, "_000" makes the next number 001.
                fileName = prefix + "_000.png";
            }

            // Takes the three characters after the underscore, e.g. "004" from "robot_004.png".
            string numPart = fileName.Substring(prefix.Length + 1, 3);

            // Stays 1 if parsing fails, because Convert throws before assigning, so a name like
            // "robot_abc.png" restarts at 001.
            int num = 1;
            try
            {
                num = Convert.ToInt32(numPart, CultureInfo.InvariantCulture);
                num++;
                // After 999 the count wraps back to 001; as the next number follows the newest file,
                // it goes on with 002, 003, ..., each overwriting the older file with that number.
                if (num == 1000)
                {
                    num = 1;
                }
            }
            catch (FormatException)
            {
                // Just ignore, if can't parse the number
            }

            // D3 pads to three digits, so 5 becomes "robot_005.png".
            string imageFileName = String.Format(CultureInfo.InvariantCulture, "{0}_{1:D3}.png", prefix, num);

            return Path.Combine(directory, imageFileName);
        }

        private static void CaptureInternal(string fileName, Rectangle rectangle)
        {
            // The bitmap has the primary screen's size, but only rectangle.Width by
            // rectangle.Height pixels are copied into its top-left corner; the rest keeps the
            // bitmap's initial pixels.
            Bitmap image = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics imageGraphics = Graphics.FromImage(image);
            // The Graphics cannot be used while this HDC is out, so each exit below hands it back
            // with ReleaseHdc, including the throw paths.
            IntPtr imageHdc = imageGraphics.GetHdc();

            if (AppEnvironment.IsWindowsCE)
            {
                IntPtr desktopWindow = GetDesktopWindowCE();
                IntPtr windowHandle = GetWindowDCCE(desktopWindow);
                // The parameterless Win32Exception reads the last Win32 error, which SetLastError
                // on the import keeps available.
                if (windowHandle == IntPtr.Zero)
                {
                    imageGraphics.ReleaseHdc(imageHdc);
                    throw new Win32Exception();
                }

                // A failed copy is only logged; the DC is still released and the image is still
                // saved.
                if (!BitBltCE(imageHdc, 0, 0, rectangle.Width, rectangle.Height,
                    windowHandle, rectangle.X, rectangle.Y, SourceCopy))
                {
                    Win32Exception e = new Win32Exception();
                    logger.ErrorException("Unable to capture screen", e);
                }

                ReleaseDCCE(desktopWindow, windowHandle);
            }
            else
            {
                // On the desktop path the window handle and its DC are checked separately, and
                // each zero result throws after releasing the image HDC.
                IntPtr windowHandle = GetDesktopWindow();
                if (windowHandle == IntPtr.Zero)
                {
                    imageGraphics.ReleaseHdc(imageHdc);
                    throw new Win32Exception();
                }

                IntPtr hdc = GetWindowDC(windowHandle);
                if (hdc == IntPtr.Zero)
                {
                    imageGraphics.ReleaseHdc(imageHdc);
                    throw new Win32Exception();
                }

                if (!BitBlt(imageHdc, 0, 0, rectangle.Width, rectangle.Height,
                    hdc, rectangle.X, rectangle.Y, SourceCopy))
                {
                    Win32Exception e = new Win32Exception();
                    logger.ErrorException("Unable to capture screen", e);
                }

                // ReleaseDC is given the same window handle the DC was obtained for.
                ReleaseDC(windowHandle, hdc);
            }

            // Returned before Save and Dispose, which must not run while the HDC is still held.
            imageGraphics.ReleaseHdc(imageHdc);

            image.Save(fileName, ImageFormat.Png);

            // Dispose both image and graphics
            imageGraphics.Dispose();
            image.Dispose();
        }
    }
}
