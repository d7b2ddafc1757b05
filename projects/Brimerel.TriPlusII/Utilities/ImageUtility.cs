using System;
using System.Windows.Forms;
using System.Drawing;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// This class provide the access to the images used by the user interface
    /// </summary>
    public class ImageUtility
    {
        /// <summary>
        /// ImageList property
        /// </summary>
        public static ImageList ImageList
        {
            get
            {
                // The lock makes sure only one thread builds the list; without it two first
                // callers could each create an ImageList and one would be lost.
                lock (m_lock)
                {
                    if (m_ImageList == null)
                    {
                        InitImageList();
                    }
                }
                // m_ImageList is set once and never cleared in this class, so returning it outside
                // the lock still gives the built list.
                return m_ImageList;
            }
        }

        //this object working as a mutext lock
        private static Object m_lock = new Object();

        //m_ImageList store all the resource image
        private static ImageList m_ImageList = null;

        /// <summary>
        /// Transparent process
        /// </summary>
        /// <param name="image"></param>
        /// <param name="color"></param>
        public static void MakeTransparent(ref Image image, Color color)
        {
            //make bit map transparent
            Bitmap bmp = image as Bitmap;
            // Changes the bitmap in place; an image that is not a Bitmap, or a null image, is left
            // untouched.
            if (bmp != null)
            {
                bmp.MakeTransparent(color);
            }
        }
        /// <summary>
        /// Retrive Image From Image List
        /// </summary>
        ///<param name="id">image name</param>
        public static Image GetImage(string id)
        {
            // The key must match one of the names added in InitImageList, not the resource name
            // with the _Image suffix.
            return ImageList.Images[id];
        }

        /// <summary>
        /// Retrive Image From Image List
        /// </summary>
        ///<param name="id">image name</param>
        ///<param name="transparentColor">Transparent color</param>
        public static Image GetImage(string id, Color transparentColor)
        {
            //Get image from resource
            Image image = ImageList.Images[id];

            //make bit map transparent
            Bitmap bmp = image as Bitmap;
            if (bmp != null)
            {
                bmp.MakeTransparent(transparentColor);
            }

            return image;
        }

        /// <summary>
        /// Retrive Image From Resource
        /// </summary>
        ///<param name="id">image name</param>
        ///<param name="transparentColor">Transparent color</param>
        public static Image GetImageFromResource(string id, Color transparentColor)
        {
            //Get image from resource
            System.Drawing.Image image = ResourceUtility.GetImage(id);

            //make bit map transparent
            System.Drawing.Bitmap bmp = image as System.Drawing.Bitmap;
            // Reads straight from the resources, so this call does not build the ImageList.
            if (bmp != null)
            {
                bmp.MakeTransparent(transparentColor);
            }

            return image;
        }

        /// <summary>
        /// Initialize ImageList
        /// </summary>
        private static void InitImageList()
        {
            // The list is assigned before the images are added, so if a resource fails to load the
            // error is logged and the getter keeps returning the partly filled list; it is not
            // rebuilt on later calls.
            try
            {
                m_ImageList = new ImageList();

                //add an injection mode image into ImageList
                m_ImageList.Images.Add("InjectionMode_Basic", ResourceUtility.GetImage("InjectionMode_Basic_Image"));

                //add an injection mode image into ImageList
                m_ImageList.Images.Add("InjectionMode_Internal_Standard_Post", ResourceUtility.GetImage("InjectionMode_Internal_Standard_Post_Image"));

                //add an injection mode image into ImageList
                m_ImageList.Images.Add("InjectionMode_Internal_Standard_Double", ResourceUtility.GetImage("InjectionMode_Internal_Standard_Double_Image"));

                //add an injection mode image into ImageList
                m_ImageList.Images.Add("InjectionMode_Needle_Solvent_Wash", ResourceUtility.GetImage("InjectionMode_Needle_Solvent_Wash_Image"));

                //add an injection mode image into ImageList
                m_ImageList.Images.Add("InjectionMode_Solvent_Flush_Post", ResourceUtility.GetImage("InjectionMode_Solvent_Flush_Post_Image"));

                //add an injection mode image into ImageList
                m_ImageList.Images.Add("InjectionMode_Solvent_Flush_Double", ResourceUtility.GetImage("InjectionMode_Solvent_Flush_Double_Image"));

                //add an injection mode image into ImageList
                m_ImageList.Images.Add("InjectionMode_Enrichment", ResourceUtility.GetImage("InjectionMode_Enrichment_Image"));

                //add an injection mode image into ImageList
                m_ImageList.Images.Add("InjectionMode_Enrichment_Needle_Solvent_Wash", ResourceUtility.GetImage("InjectionMode_Enrichment_Needle_Solvent_Wash_Image"));

                //add the left arrow image into ImageList
                m_ImageList.Images.Add("LeftArrow", ResourceUtility.GetImage("LeftArrow"));
            }
            catch (Exception e)
            {
                LogUtility.LogError(e);
            }
        }
    }
}
