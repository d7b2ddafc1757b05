using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// The texts and images of the library (ResourceUtility.resx), looked up by name in the
    /// current UI culture. The injection mode images and the arrow are blank placeholders.
    /// </summary>
    public class ResourceUtility
    {
        private static readonly ResourceManager m_ResourceManager =
            new ResourceManager("Brimerel.TriPlusII.Utilities.ResourceUtility", typeof(ResourceUtility).Assembly);

        /// <summary>
        /// The text of that name; null when there is none.
        /// </summary>
        public static string GetString(string key)
        {
            return m_ResourceManager.GetString(key, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// The text of that name with the arguments formatted into it.
        /// </summary>
        public static string GetString(string key, object[] args)
        {
            return string.Format(GetString(key), args);
        }

        /// <summary>
        /// The image of that name; null when there is none.
        /// </summary>
        public static Image GetImage(string key)
        {
            return m_ResourceManager.GetObject(key, CultureInfo.CurrentUICulture) as Image;
        }
    }
}
