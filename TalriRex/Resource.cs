/*
 * Loads resources embedded in the executing assembly and turns them into cursors, icons, bitmaps
 * and image lists. Every loader goes through GetStream, which qualifies the name with the class
 * namespace. The public bitmap and strip overloads pass into private versions that take a flag
 * saying whether one color should be made transparent.
 */
using System.IO;
using System.Reflection;

namespace TalriRex
{
    internal sealed class Resource
    {
        /// <summary>
        /// The private constructor means the class cannot be instantiated; it is used only through
        /// its static members.
        /// </summary>
        private Resource()
        {
        }

        public static Stream GetStream(string name)
        {
            // The name is prefixed with this class's namespace, so "x.png" is looked up as
            // "TalriRex.x.png". GetManifestResourceStream returns null if no such resource exists.
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(Resource).Namespace + "." + name);
        }

        public static System.Windows.Forms.Cursor LoadCursor(string cursorName)
        {
            return new System.Windows.Forms.Cursor(GetStream(cursorName));
        }

        public static System.Drawing.Icon LoadIcon(string iconName)
        {
            return new System.Drawing.Icon(GetStream(iconName));
        }

        public static System.Drawing.Icon LoadIcon(string iconName, System.Drawing.Size iconSize)
        {
			// The full-size icon is disposed when the using block ends, after the new Icon has
			// been built from it at the requested size.
			using (System.Drawing.Icon icon = LoadIcon(iconName))
				return new System.Drawing.Icon(icon, iconSize);
		}

        public static System.Drawing.Bitmap LoadBitmap(string imageName)
        {
            return LoadBitmap(imageName, false, System.Drawing.Point.Empty);
        }

        public static System.Drawing.Bitmap LoadBitmap(string imageName, System.Drawing.Point transparentPixel)
        {
        	return LoadBitmap(imageName, true, transparentPixel);
        }
        
        static System.Drawing.Bitmap LoadBitmap(string imageName, bool makeTransparent, System.Drawing.Point transparentPixel)
        {
			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(GetStream(imageName));
			if (makeTransparent)
			{
				// The color read at the given pixel becomes transparent across the whole bitmap;
				// for example, Point(0, 0) makes every pixel matching the top-left corner's color
				// transparent.
				System.Drawing.Color transparentColor = bitmap.GetPixel(transparentPixel.X, transparentPixel.Y);
				bitmap.MakeTransparent(transparentColor);
			}
			return bitmap;
		}

        public static System.Windows.Forms.ImageList LoadBitmapStrip(string imageName, System.Drawing.Size imageSize)
        {
            return LoadBitmapStrip(imageName, imageSize, false, System.Drawing.Point.Empty);
        }

        public static System.Windows.Forms.ImageList LoadBitmapStrip(string imageName, System.Drawing.Size imageSize, System.Drawing.Point transparentPixel)
        {
        	return LoadBitmapStrip(imageName, imageSize, true, transparentPixel);
        }
        
        static System.Windows.Forms.ImageList LoadBitmapStrip(string imageName, System.Drawing.Size imageSize, bool makeTransparent, System.Drawing.Point transparentPixel)
        {
        	System.Drawing.Bitmap bitmap = LoadBitmap(imageName, makeTransparent, transparentPixel);
        	System.Windows.Forms.ImageList imageList = new System.Windows.Forms.ImageList();
        	imageList.ImageSize = imageSize;
        	// AddStrip cuts the bitmap into pieces as wide as ImageSize, so a 64x16 strip with a
        	// 16x16 imageSize gives four images, each keeping the transparency applied above.
        	imageList.Images.AddStrip(bitmap);
        	return imageList;
        }
    }
}
