using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PhenoToGeno_Browser
{
    /// <summary>
    /// Draws the tracks of GenomeViewer. The view starts at position and covers
    /// chr_size[select_chromosome] * 0.5^scale bases; view coordinates are 1-based, so the 0-based
    /// base p is drawn at coordinate p + 1.
    /// </summary>
    public class Render2D
    {
        private SharpDX.Direct2D1.Factory d2dFactory = new SharpDX.Direct2D1.Factory();
        private static Font font = new Font(FontFamily.GenericMonospace, 8);

        public ref SharpDX.Direct2D1.Factory GetD2DFact()
        {
            return ref d2dFactory;
        }

        /// <summary>
        /// kind: 'b' reads, 'c' coverage, 'r' reference, 'a' genes. start is the start of the
        /// window ref_seek loaded.
        /// </summary>
        public void Draw_track(ref RenderTarget target, int position, string chromosome, int start, int end, char kind)
        {
            RenderTarget t = target;
            int panel_length = (int)(Form_main.chr_size[int.Parse(GenomeViewer.select_chromosome)] * Math.Pow(0.5, GenomeViewer.scale));
            // Pixels a base; coordinate c is drawn from x (c - position) * unit.
            float unit = t.width / (float)panel_length;
            Func<int, float> x = c => (c - position) * unit;
            // Letters are drawn once a base is wide enough to read them.
            bool letters = unit >= 7;

            t.Draw(g =>
            {
                switch (kind)
                {
                    case 'b':
                        foreach (Sequence_info read in t.reads)
                        {
                            if (read.Chr != chromosome || read.RefEndPos < position || read.Pos > position + panel_length)
                                continue;
                            int y = (read.y - GenomeViewer.wheel) * 15;
                            g.FillRectangle(Brushes.LightSteelBlue, x(read.Pos + 1), y, Math.Max((read.Sequence.Length - 2) * unit, 1), 10);
                            for (int i = 1; i < read.Sequence.Length - 1; i++)
                            {
                                if (read.Sequence[i] == '-')
                                {
                                    g.FillRectangle(Brushes.White, x(read.Pos + i), y, unit, 10);
                                    g.DrawLine(Pens.Black, x(read.Pos + i), y + 5, x(read.Pos + i + 1), y + 5);
                                }
                                else if (letters)
                                    g.DrawString(read.Sequence[i].ToString(), font, base_brush(read.Sequence[i]), x(read.Pos + i), y - 2);
                            }
                            // An insertion is marked where the read tooltip lists it.
                            foreach (int insert in read.Insert_pos)
                                g.FillRectangle(Brushes.Purple, x(read.Pos + insert + 1) - 1, y, 2, 10);
                        }
                        break;
                    case 'c':
                        // Depth over the view from the reads of the last load. Views wider than a
                        // loaded window keep only its first million bases.
                        int[] cov = new int[Math.Min(panel_length, 1000000) + 1];
                        foreach (Sequence_info read in GenomeViewer.s_info)
                        {
                            if (read.Chr != chromosome)
                                continue;
                            for (int c = Math.Max(read.Pos + 1, position); c < read.RefEndPos && c - position < cov.Length; c++)
                                ++cov[c - position];
                        }
                        t.cov_info = cov;
                        int max = Math.Max(cov.Max(), 1);
                        // Each pixel shows the depth of the base under it, as the tooltip does.
                        for (int px = 0; px < t.width; px++)
                        {
                            int i = (int)(px / unit);
                            if (i < cov.Length && cov[i] > 0)
                                g.DrawLine(Pens.Gray, px, t.height, px, t.height - cov[i] * (t.height - 1) / max);
                        }
                        break;
                    case 'r':
                        if (GenomeViewer.ref_buffer == null || !letters)
                            break;
                        // ref_buffer starts at the 500,000-base row that ref_seek fetched first.
                        int first = (start - Form_main.interval) / 500000 * 500000;
                        for (int c = position; c <= position + panel_length; c++)
                        {
                            int p = c - 1 - first;
                            if (p >= 0 && p < GenomeViewer.ref_buffer.Length)
                                g.DrawString(GenomeViewer.ref_buffer[p].ToString(), font, base_brush(GenomeViewer.ref_buffer[p]), x(c), 10);
                        }
                        break;
                    case 'a':
                        string chrom = GenomeViewer.select_chromosome;
                        List<RefGene_info> genes = Form_main.refgene_info.Where(gene => gene.chrom.Equals(chrom)).ToList();
                        if (t.refgene_chromosome != chrom)
                        {
                            // Genes sorted by start take the first row whose last gene ends before
                            // them; y is read back by the gene tooltip.
                            genes.Sort();
                            List<int> rows = new List<int>();
                            foreach (RefGene_info gene in genes)
                            {
                                gene.y = rows.FindIndex(row_end => row_end < gene.txStart);
                                if (gene.y < 0)
                                {
                                    gene.y = rows.Count;
                                    rows.Add(0);
                                }
                                rows[gene.y] = gene.txEnd;
                            }
                            t.refgene_y_depth = rows.Count;
                            t.refgene_chromosome = chrom;
                        }
                        foreach (RefGene_info gene in genes)
                        {
                            if (gene.txEnd < position || gene.txStart > position + panel_length)
                                continue;
                            int y = ((gene.y - GenomeViewer.exome_wheel) * 3 + 1) * 10;
                            g.DrawLine(Pens.Navy, x(gene.txStart + 1), y, x(gene.txEnd + 1), y);
                            string[] exon_start = gene.exonStarts.Split(','), exon_end = gene.exonEnds.Split(',');
                            for (int i = 0; i < gene.exonCount; i++)
                            {
                                float left = x(int.Parse(exon_start[i]) + 1);
                                g.FillRectangle(Brushes.Navy, left, y - 4, Math.Max(x(int.Parse(exon_end[i]) + 1) - left, 1), 8);
                            }
                            g.DrawString(gene.name2, font, Brushes.Black, Math.Max(x(gene.txStart + 1), 0), y + 4);
                        }
                        break;
                }
            });
        }

        private static Brush base_brush(char base_char)
        {
            switch (base_char)
            {
                case 'A': return Brushes.Green;
                case 'C': return Brushes.Blue;
                case 'G': return Brushes.DarkOrange;
                case 'T': return Brushes.Red;
            }
            return Brushes.Black;
        }
    }
}
