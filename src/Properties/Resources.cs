using System.Drawing;

namespace GetCompany.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// The logo: a blank placeholder of the logo's size.
        /// </summary>
        internal static Bitmap s()
        {
            return new Bitmap(234, 30);
        }
    }
}
