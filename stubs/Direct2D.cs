// Stand-in for Direct2D's factory (SharpDX.Direct2D1), which is Windows only and does not load
// under Mono. Its one job here is to give a RenderTarget a System.Drawing surface for a window.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SharpDX.Direct2D1
{
    public class Factory
    {
        /// <summary>
        /// A bitmap that the window's control shows as its background, so that it repaints what
        /// was drawn last.
        /// </summary>
        public Bitmap CreateSurface(IntPtr handle, int width, int height)
        {
            Bitmap surface = new Bitmap(width, height);
            Control control = Control.FromHandle(handle);
            control.BackgroundImage = surface;
            control.BackgroundImageLayout = ImageLayout.None;
            return surface;
        }

        /// <summary>
        /// Draws straight on the window, to show a new surface at once.
        /// </summary>
        public Graphics CreateGraphics(IntPtr handle)
        {
            return Control.FromHandle(handle).CreateGraphics();
        }
    }
}
