using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace PhenoToGeno_Browser
{
    /// <summary>
    /// The main window: picks a BAM file and opens one GenomeViewer for it at a time. Started with
    /// a BAM path it opens the viewer at once; with a chromosome (7, X) and a position after it, the
    /// viewer opens zoomed in there.
    /// </summary>
    public class Form_main : Form
    {
        //gene table과 sequence table 이름
        public static string reference_table = "hg19_refGene";
        public static string reference_sequence_table = "hg19_sequence";
        /// <summary>
        /// Bases ref_seek adds either side of a window when it fetches reference rows.
        /// </summary>
        public static int interval = 100000;
        public static string connection_string = ConfigurationManager.ConnectionStrings["phenotogenobrowser"].ConnectionString;

        /// <summary>
        /// hg19 chromosome lengths, indexed 1 .. 22, 23 for X and 24 for Y.
        /// </summary>
        public static int[] chr_size = { 0, 249250621, 243199373, 198022430, 191154276, 180915260, 171115067, 159138663, 146364022, 141213431, 135534747, 135006516, 133851895, 115169878, 107349540, 102531392, 90354753, 81195210, 78077248, 59128983, 63025520, 48129895, 51304566, 155270560, 59373566 };

        /// <summary>
        /// The gene table's rows, chrom in the form of GenomeViewer.select_chromosome ("7", "23").
        /// </summary>
        public static List<RefGene_info> refgene_info = new List<RefGene_info>();

        public OpenFileDialog bam_file = new OpenFileDialog();
        public bool GenomeViewer_activation = false;
        private string[] args;

        public class gene_list_tag_add
        {
            public string chrom;
        }

        public Form_main(string[] args)
        {
            this.args = args;
            Text = "PhenoToGeno Browser";
            bam_file.Filter = "BAM (*.bam)|*.bam";
            Button button_viewer = new Button();
            button_viewer.Text = "Genome Viewer";
            button_viewer.AutoSize = true;
            button_viewer.Location = new System.Drawing.Point(12, 12);
            button_viewer.Click += button_viewer_Click;
            Controls.Add(button_viewer);
            refgene_info = GetRefgene_info();
        }

        /// <summary>
        /// Reads the gene table, dropping rows that RefGene_info counts as equal.
        /// </summary>
        public static List<RefGene_info> GetRefgene_info()
        {
            List<RefGene_info> genes = new List<RefGene_info>();
            using (MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(connection_string))
            {
                conn.Open();
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("select name, chrom, strand, txStart, txEnd, cdsStart, cdsEnd, exonCount, exonStarts, exonEnds, score, name2, cdsStartStat, cdsEndStat, exonFrames from " + reference_table + ";", conn);
                MySql.Data.MySqlClient.MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    RefGene_info gene = new RefGene_info();
                    gene.name = reader.GetString(0);
                    // "chr7" becomes "7", "chrX" "23" and "chrY" "24".
                    gene.chrom = reader.GetString(1).Replace("chr", "").Replace("X", "23").Replace("Y", "24");
                    gene.strand = reader.GetString(2)[0];
                    gene.txStart = reader.GetInt32(3);
                    gene.txEnd = reader.GetInt32(4);
                    gene.cdsStart = reader.GetInt32(5);
                    gene.cdsEnd = reader.GetInt32(6);
                    gene.exonCount = reader.GetInt32(7);
                    gene.exonStarts = reader.GetString(8);
                    gene.exonEnds = reader.GetString(9);
                    gene.score = reader.GetInt32(10);
                    gene.name2 = reader.GetString(11);
                    gene.cdsStartStat = reader.GetString(12);
                    gene.cdsEndStat = reader.GetString(13);
                    gene.exonFrames = reader.GetString(14);
                    genes.Add(gene);
                }
            }
            return genes.Distinct().ToList();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (args.Length == 0)
                return;
            bam_file.FileName = args[0];
            GenomeViewer viewer = open_viewer();
            if (args.Length > 2)
            {
                gene_list_tag_add tag = new gene_list_tag_add();
                tag.chrom = args[1];
                viewer.call(tag, int.Parse(args[2]));
            }
        }

        private void button_viewer_Click(object sender, EventArgs e)
        {
            // One viewer at a time; its FormClosed clears GenomeViewer_activation.
            if (!GenomeViewer_activation && bam_file.ShowDialog() == DialogResult.OK)
                open_viewer();
        }

        private GenomeViewer open_viewer()
        {
            GenomeViewer viewer = new GenomeViewer(this);
            GenomeViewer_activation = true;
            viewer.Show();
            return viewer;
        }
    }
}
