/*
 * Turns bitmaps stored in resource managers into frozen WPF BitmapSource objects and caches each
 * one by resource name. Two lazily created static instances wrap the terminal image manager and
 * the control image manager. The static image properties fetch fixed names through one of those
 * instances, so XAML can bind to them directly. GetBitmapSource checks the per-instance cache
 * first. On a miss it loads a System.Drawing.Bitmap, re-encodes it as PNG in memory, decodes it
 * with WPF and stores the frozen result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Media.Imaging;

namespace Telbezo.Palplus.Resources
{

    /// <summary>
    /// Class to prepare a resource manager
    /// to be converted into a resource that can be used within XAML
    /// </summary>    
    public class ResourcesWpfMapper
    {
        /// <summary>
        /// static/singleton return value for the terminal context
        /// </summary>
        static ResourcesWpfMapper _terminalResource;

        /// <summary>
        /// static/singleton return value for the control context
        /// </summary>
        static ResourcesWpfMapper _controlResource;

        /// <summary>
        /// the manager creating the _resources
        /// </summary>
        private readonly ResourceManager _manager;

        /// <summary>
        /// the table of generated _resources
        /// </summary>
        private readonly Dictionary<string, BitmapSource> _bitmaps;

        /// <summary>
        /// list of keys
        /// </summary>
        List<string> _keys;


        /// <summary>
        /// Initializes the ResourcesWpfMapper class.
        /// </summary>
        public static ResourcesWpfMapper TerminalImages
        {
            get
            {
                // The instance is created on first access and then reused, so its bitmap and key
                // caches last for the rest of the process.
                if (_terminalResource == null)
                {
                    _terminalResource = new ResourcesWpfMapper(Telbezo.Palplus.Resources.TerminalImages.ResourceManager);
                }
                return _terminalResource;
            }
        }

        /// <summary>
        /// Initializes the ResourcesWpfMapper class.
        /// </summary>
        public static ResourcesWpfMapper ControlImages
        {
            get
            {
                if (_controlResource == null)
                {
                    _controlResource = new ResourcesWpfMapper(ControlsImages.ResourceManager);
                }
                return _controlResource;
            }
        }


        /// <summary>
        /// The bitmap cache starts empty and the key list stays null until GetResourceKeys first
        /// runs, so construction does no resource reading.
        /// </summary>
        public ResourcesWpfMapper(ResourceManager manager)
        {
            _manager = manager;
            _bitmaps = new Dictionary<string, BitmapSource>();
        }

        /// <summary>
        /// read obly all resource keys
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetResourceKeys()
        {
            // Keys are read once from the invariant-culture resource set, with creation and parent
            // fallback enabled, and the list is then reused. A key that is not a string is added
            // as null because of the as cast.
            if (_keys == null)
            {
                _keys = new List<string>();
                ResourceSet resourceSet = _manager.GetResourceSet(CultureInfo.InvariantCulture, true, true);
                foreach (DictionaryEntry item in resourceSet)
                {
                    _keys.Add(item.Key as string);
                }
            }
            return _keys;
        }


        public static BitmapSource ChangeSyringeLsi_Large
        {
            get
            {
                return TerminalImages.GetBitmapSource("ChangeSyringeLsi_Large");
            }
        }

        public static BitmapSource ChangeToolRsi_Large
        {
            get
            {
                return TerminalImages.GetBitmapSource("ChangeToolRsi_Large");
            }
        }

        public static BitmapSource MoveExchangePosition_Large
        {
            get
            {
                return TerminalImages.GetBitmapSource("MoveExchangePosition_Large");
            }
        }

        public static BitmapSource RemoveNeedle_Large
        {
            get
            {
                return TerminalImages.GetBitmapSource("RemoveNeedle_Large");
            }
        }

        public static BitmapSource ReplaceNeedle_Large
        {
            get
            {
                return TerminalImages.GetBitmapSource("ReplaceNeedle_Large");
            }
        }

        /// <summary>
        /// Unlike the four properties above, this image comes from the control image manager.
        /// </summary>
        public static BitmapSource RemoveAndReplaceNeedle_Large
        {
            get
            {
                return ControlImages.GetBitmapSource("RemoveAndReplaceNeedle_Large");
            }
        }

        /// <summary>
        /// The property name differs from the resource key it reads, which is "ParkStation2".
        /// </summary>
        public static BitmapSource ParkingStation_2 
        {
            get 
            {
                return ControlImages.GetBitmapSource("ParkStation2");
            }
        }

        /// <summary>
        /// Resource locator
        /// </summary>
        public BitmapSource GetBitmapSource(string imageResourceName)
        {
            BitmapSource bitmapSource = null;
            // A cache hit returns the stored bitmap without touching the resource manager.
            if (!_bitmaps.TryGetValue(imageResourceName, out bitmapSource))
            {
                // The explicit cast throws InvalidCastException if the resource exists but is not
                // a Bitmap.
                var img = (System.Drawing.Bitmap)_manager.GetObject(imageResourceName, CultureInfo.InvariantCulture);
                if (img == null)
                {
                    // A missing resource is not cached, so each later call with that name queries
                    // the manager again.
                    return null;
                }

                MemoryStream memoryStream = new MemoryStream();
                img.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                // Save leaves the stream position at the end, so it must be rewound before
                // decoding or the decoder would find no data.
                memoryStream.Seek(0, SeekOrigin.Begin);
                bitmapSource = CreateBitmapSourceFromBitmap(memoryStream);
                _bitmaps[imageResourceName] = bitmapSource;
            }

            return bitmapSource;
        }

        private BitmapSource CreateBitmapSourceFromBitmap(Stream stream)
        {
            // OnLoad reads all pixels at once, so the decoded frame no longer depends on the
            // memory stream. Single() throws unless the decoder yields exactly one frame.
            BitmapDecoder bitmapDecoder = BitmapDecoder.Create(stream, BitmapCreateOptions.PreservePixelFormat,
                BitmapCacheOption.OnLoad);

            //// This will disconnect the stream from the image completely...
            WriteableBitmap writable = new WriteableBitmap(bitmapDecoder.Frames.Single());
            // Freezing makes the bitmap immutable, which lets the shared cached instance be used
            // from threads other than the one that created it.
            writable.Freeze();
            return writable;
        }
    }


}
