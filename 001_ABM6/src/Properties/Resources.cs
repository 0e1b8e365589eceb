/*
 * Every image property here returns the result of one helper that draws a transparent 16 by 16
 * bitmap, so all names yield the same picture. No bitmap is cached: each property read builds and
 * hands over a new object.
 */
using System.Drawing;

namespace ABM_6.Properties
{
    /// <summary>
    /// The images the screens show on their buttons, menus and headers. The image files are not
    /// here, so each is a blank 16 x 16 placeholder; a new one is made on each read, as a resource
    /// read gives a new image each time.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Builds the bitmap, wipes it to fully transparent pixels through a temporary Graphics,
        /// and returns it; the caller owns the result and nothing here disposes it.
        /// </summary>
        static Bitmap Blank()
        {
            Bitmap bmp = new Bitmap(16, 16);
            // The using block disposes the Graphics before the bitmap is returned; the bitmap
            // itself stays usable after that.
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Clearing sets each pixel to alpha 0, so nothing visible is drawn where the image
                // sits on a button or menu.
                g.Clear(Color.Transparent);
            }
            return bmp;
        }

        /// <summary>
        /// Each property calls Blank on every get, so reading the same property twice, e.g. AMI,
        /// gives two separate bitmaps, each holding its own GDI+ memory until it is disposed.
        /// </summary>
        internal static Bitmap AMI { get { return Blank(); } }
        internal static Bitmap Agent { get { return Blank(); } }
        internal static Bitmap AgentList { get { return Blank(); } }
        internal static Bitmap Copy { get { return Blank(); } }
        internal static Bitmap CustomerList { get { return Blank(); } }
        internal static Bitmap CustomerNew { get { return Blank(); } }
        internal static Bitmap Delete { get { return Blank(); } }
        internal static Bitmap Edit { get { return Blank(); } }
        internal static Bitmap FolderOpen16 { get { return Blank(); } }
        internal static Bitmap Header { get { return Blank(); } }
        internal static Bitmap Invoice { get { return Blank(); } }
        internal static Bitmap InvoiceList { get { return Blank(); } }
        internal static Bitmap ItemList { get { return Blank(); } }
        internal static Bitmap ItemNew { get { return Blank(); } }
        internal static Bitmap NoPreview { get { return Blank(); } }
        internal static Bitmap Notepad { get { return Blank(); } }
        internal static Bitmap Print { get { return Blank(); } }
        internal static Bitmap Printer3D_Lite { get { return Blank(); } }
        internal static Bitmap Purchase { get { return Blank(); } }
        internal static Bitmap PurchaseList { get { return Blank(); } }
        internal static Bitmap Rcvd { get { return Blank(); } }
        internal static Bitmap Refresh { get { return Blank(); } }
        internal static Bitmap Remote_desktop { get { return Blank(); } }
        internal static Bitmap SMS { get { return Blank(); } }
        internal static Bitmap Supplier { get { return Blank(); } }
        internal static Bitmap SupplierList { get { return Blank(); } }
        internal static Bitmap View { get { return Blank(); } }
        internal static Bitmap adddd { get { return Blank(); } }
        internal static Bitmap backup { get { return Blank(); } }
        internal static Bitmap calculator { get { return Blank(); } }
        internal static Bitmap closebutton { get { return Blank(); } }
        internal static Bitmap credit16 { get { return Blank(); } }
        internal static Bitmap excel2716 { get { return Blank(); } }
        internal static Bitmap folder { get { return Blank(); } }
        internal static Bitmap footer { get { return Blank(); } }
        /// <summary>
        /// print and Print are two distinct members because C# names are case-sensitive; both
        /// return the same blank image.
        /// </summary>
        internal static Bitmap print { get { return Blank(); } }
        internal static Bitmap savebutton { get { return Blank(); } }
        internal static Bitmap sign_ban16 { get { return Blank(); } }
        internal static Bitmap yes { get { return Blank(); } }
    }
}
