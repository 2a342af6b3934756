/*
 * Loads one icon from an executable or icon file through the Win32 ExtractIconEx call. It turns
 * the icon into a WPF ImageSource by converting it to a GDI+ bitmap and re-encoding it as PNG in
 * memory.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO.Compression;

namespace SDManager3.Common
{
    /// <summary>
    /// Iconイメージに関するclass
    /// </summary>
    public class CIconImage
    {
        /// <summary>
        /// Binds to the Unicode entry point. The last argument is the number of icons to extract,
        /// and the large and small handles come back through the out parameters.
        /// </summary>
        [DllImport("Shell32.dll", EntryPoint = "ExtractIconExW", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int ExtractIconEx(string sFile, int iIndex, out IntPtr piLargeVersion, out IntPtr piSmallVersion, int amountIcons);

        /// <summary>
        /// フォルダからイメージ取得するメソッド
        /// </summary>
        /// <param name="file">Resource exe path</param>
        /// <param name="number">Resource index</param>
        /// <param name="largeIcon">true:大アイコン false:小アイコン</param>
        /// <returns>イメージデータ戻り値(imagesource)</returns>
        public static ImageSource Extract(string file, int number, bool largeIcon)
        {
            IntPtr hdle, hdlesmall;
            // Asks for exactly one icon at index number. Both sizes are returned at once, and
            // largeIcon only picks which handle is used.
            ExtractIconEx(file, number, out hdle, out hdlesmall, 1);
            using (Bitmap bmp = System.Drawing.Icon.FromHandle(largeIcon ? hdle : hdlesmall).ToBitmap())
            {
                var ms = new MemoryStream();
                // PNG keeps the icon's alpha channel. The memory stream is not disposed with the
                // bitmap, because BitmapFrame.Create with default options may still read from it
                // after this method returns.
                bmp.Save(ms, ImageFormat.Png);
                return BitmapFrame.Create(ms);
            }
        }
    }
}
