using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PhenoToGeno_Browser
{
    /// <summary>
    /// A drawing target over one picture box. The reads target also holds the alignment file name
    /// and the reads loaded from it; Render2D keeps the coverage and gene rows it draws here.
    /// </summary>
    public class RenderTarget
    {
        private string file_name;
        private IntPtr handle;
        private SharpDX.Direct2D1.Factory factory;
        private Bitmap surface;
        internal int width, height;
        internal List<Sequence_info> reads = new List<Sequence_info>();
        internal int[] cov_info = null;
        internal int refgene_y_depth = 0;
        internal string refgene_chromosome = null;

        public RenderTarget(string file, IntPtr handle, int width, int height, ref SharpDX.Direct2D1.Factory factory)
            : this(handle, width, height, ref factory)
        {
            file_name = file;
        }

        public RenderTarget(IntPtr handle, int width, int height, ref SharpDX.Direct2D1.Factory factory)
        {
            this.handle = handle;
            this.width = width;
            this.height = height;
            this.factory = factory;
            surface = factory.CreateSurface(handle, width, height);
        }

        public string GetFile_name()
        {
            return file_name;
        }

        /// <summary>
        /// ref_seek rewrites one record for every read, so a copy is kept.
        /// </summary>
        public void Append(ref Sequence_info info)
        {
            reads.Add(info.Clone());
        }

        /// <summary>
        /// Drops reads loaded twice by overlapping windows, keeping the copy of the latest load so
        /// that its rows agree with the reads packed beside it.
        /// </summary>
        public void Distinct()
        {
            reads.Reverse();
            reads = reads.Distinct().ToList();
            reads.Reverse();
        }

        /// <summary>
        /// Depth at each base of the last coverage drawn, indexed by offset from the view start.
        /// </summary>
        public int[] GetCov_info()
        {
            return cov_info;
        }

        public int GetRefGeneinfo_y_depth()
        {
            return refgene_y_depth;
        }

        /// <summary>
        /// Paints the surface anew, then shows it on the window.
        /// </summary>
        internal void Draw(Action<Graphics> paint)
        {
            using (Graphics graphics = Graphics.FromImage(surface))
            {
                graphics.Clear(Color.White);
                paint(graphics);
            }
            using (Graphics window = factory.CreateGraphics(handle))
                window.DrawImage(surface, 0, 0);
        }
    }
}
