/*
 * Shows one chromosome window as four Direct2D tracks (reads, coverage, reference bases and
 * genes), each drawn by one shared Render2D into a RenderTarget bound to a picture box, plus a
 * cytoband ideogram drawn with GDI+. Every kind of navigation ends in reposition: the chromosome
 * box, the zoom trackbar, the position box, a cytoband click and dragging on the read panel.
 * reposition clamps the window start and, once the view is zoomed in and nears an edge of the
 * loaded span, calls ref_seek. ref_seek reloads about 500,000 bases on each side from MySQL
 * reference rows and from the BAM file. ref_seek rewrites each read's CIGAR into a
 * reference-aligned character run, packs reads into rows, and feeds both the read target and
 * s_info, which the tooltips search. Most state is static and so shared by every GenomeViewer
 * instance, which is why the constructor resets it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Bio.IO.BAM;

namespace PhenoToGeno_Browser
{
    public partial class GenomeViewer : Form
    {
        //Direct2D render2D 
        private static Render2D render2D = new Render2D();

        //BAM 파일 read 정보 List
        public static List<Sequence_info> s_info = new List<Sequence_info>();
        /// <summary>
        /// One scratch record reused for every read in ref_seek; each read is passed to bamList by
        /// ref and then added to s_info through Clone(), so the next read's values don't land in
        /// stored entries.
        /// </summary>
        private static Sequence_info s_temp = new Sequence_info();

        //RenderTarget bamList, coverage, refList
        private static RenderTarget bamList;
        public static RenderTarget coverage;
        public static RenderTarget RenderTarget_RefGeneinfo;
        private RenderTarget refList;
        /// <summary>
        /// Concatenated reference rows fetched by the last ref_seek; each call replaces the whole
        /// array.
        /// </summary>
        public static char[] ref_buffer = null;
        

        //활성화된 Cytoband Image
        private Bitmap result_cytoband = null;

        //선택된 chromosome_bam, chromosome
        public static string selected_chromosome_bam;
        /// <summary>
        /// Numeric form of the chromosome (X becomes "23", Y "24") used to index
        /// Form_main.chr_size, while selected_chromosome_bam keeps the bare name for the BAM file
        /// and the "chr" prefix in queries. A null value keeps MouseMove from drawing before any
        /// chromosome is chosen.
        /// </summary>
        public static string select_chromosome = null;


        //panel 구간, panle 중앙의 position
        int panel_length, center;

        //panel 시작 position 또는 Display 되는 구간의 position
        public static int bamfile_start_position = 0, bamfile_end_position = 3000;

        /// <summary>
        /// scale is the trackbar value and the zoom exponent: the window holds chr_size * 0.5^scale
        /// bases. level and width_scale are counted by trackbar_max.
        /// </summary>
        public static int level = 1, scale = 0, width_scale = 0;

        //panel Mouse 드래근 구현
        /// <summary>
        /// Base under the cursor at the last drag step.
        /// </summary>
        int drag_base;

        /// <summary>
        /// Supplies the BAM file name at construction and receives the closed flag on FormClosed.
        /// </summary>
        Form_main mainForm = null;

        /// <summary>
        /// True between MouseDown and MouseUp on the read panel; MouseMove drags the window only
        /// while it is set.
        /// </summary>
        bool mousing =  false;

        // Mouse Wheel 구현
        public static int wheel = 0;
        /// <summary>
        /// Row offsets that scroll the read and gene panels; the tooltips subtract them from a
        /// record's row before testing it against the mouse Y.
        /// </summary>
        public static int exome_wheel = 0;
        /// <summary>
        /// Number of rows the last ref_seek packed reads into.
        /// </summary>
        public static int read_depth = 0;
        public static int exome_depth = 0;
        /// <summary>
        /// Set while the mouse hovers over the read panel, and cleared on leave; read tooltips are
        /// computed only while it is true.
        /// </summary>
        bool readToolTip = false;

        /// <summary>
        /// First base of the displayed window; center is kept at position + panel_length / 2.
        /// </summary>
        int position = 0;
        /// <summary>
        /// The render targets take each picture box's handle and size as they are at construction.
        /// The read target also keeps the BAM file name, which ref_seek later reads back through
        /// GetFile_name.
        /// </summary>
        public GenomeViewer(Form_main form_main)
        {
           
            InitializeComponent();
            mainForm = form_main;
            bamList = new RenderTarget(mainForm.bam_file.FileName, pictureBox_Read.Handle, pictureBox_Read.Width, pictureBox_Read.Height, ref render2D.GetD2DFact());
            coverage = new RenderTarget(pictureBox_Coverage.Handle, pictureBox_Coverage.Width, pictureBox_Coverage.Height, ref render2D.GetD2DFact());
            RenderTarget_RefGeneinfo = new RenderTarget(pictureBox_Gene.Handle, pictureBox_Gene.Width, pictureBox_Gene.Height, ref render2D.GetD2DFact());
            refList = new RenderTarget(pictureBox_Reference.Handle, pictureBox_Reference.Width, pictureBox_Reference.Height, ref render2D.GetD2DFact());
          
            comboBox_ref.Text = Form_main.reference_table;
            select_chromosome = null;
            // A new viewer starts with no window loaded, so its first zoom loads the reads.
            bamfile_start_position = 0;
            bamfile_end_position = 3000;
            s_info.Clear();
            Activate();
        }
        


        internal void call(Form_main.gene_list_tag_add tag , int snp_position)
        {
            position = snp_position;
                comboBox_chr.Text = "chr" + tag.chrom;
                selected_chromosome_bam = tag.chrom;
                select_chromosome = selected_chromosome_bam;
                // The numeric codes let select_chromosome index chr_size for the sex chromosomes.
                if (select_chromosome.Equals("X")) select_chromosome = "23";
                else if (select_chromosome.Equals("Y")) select_chromosome = "24";
                trackBar.Enabled = true;

                // center is set after the chromosome text so this position wins over the center a
                // chromosome change sets. Setting trackBar.Value to Maximum zooms fully in through
                // TrackBar_ValueChanged; at Maximum already no ValueChanged is raised, so it is called
                // here.
                center = position;
                if (trackBar.Value == trackBar.Maximum)
                    TrackBar_ValueChanged(trackBar, EventArgs.Empty);
                else
                    trackBar.Value = trackBar.Maximum;
        }

        /// <summary>
        /// Loads reference text and reads for the span txStart..txEnd of chr, sets both chromosome
        /// fields, rebuilds s_info and the read target, and sets read_depth to the number of packed
        /// rows.
        /// </summary>
        public static void ref_seek(string chr, int txStart, int txEnd)
        {
            List<int> row_end = new List<int>(); // RefEndPos of the last read placed on each row

                int start = 0;

                select_chromosome = selected_chromosome_bam = chr;

                if (select_chromosome.Equals("X")) select_chromosome = "23";
                    else if (select_chromosome.Equals("Y")) select_chromosome = "24";

                // start is used only for this test: when txStart is under 500,000, reads and
                // reference are fetched from base 0 instead.
                start = txStart - 500000;
                if (start < 0)
                {
                    txStart = 0;
                }
                
            // Each countChr step is taken as 500,000 bases, numbered from 1. With an interval of
            // 100,000 and txStart = 1,200,000, the first row fetched is 1,100,000 / 500,000 + 1 = 3.
            int reference_start = (txStart - Form_main.interval) / 500000 + 1;
            // Same step arithmetic at the far end: with an interval of 100,000 and txEnd =
            // 2,200,000, the last row is 2,300,000 / 500,000 + 1 = 5.
            int reference_end = (txEnd + Form_main.interval) / 500000 + 1;
            

            MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(Form_main.connection_string);
            conn.Open();

            // The table name comes from Form_main, while chrom and the countChr bounds are bound
            // as parameters; the returned sequence rows are appended in the order the reader
            // yields them.
            string query = "select sequence from " + Form_main.reference_sequence_table + " where chrom = @chrom and countChr >= @countStart and countChr <= @countEnd;";
            
            
            MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(query, conn);
            cmd.Parameters.AddWithValue("@chrom", "chr" + selected_chromosome_bam);
            cmd.Parameters.AddWithValue("@countStart", reference_start);
            cmd.Parameters.AddWithValue("@countEnd", reference_end);

            MySql.Data.MySqlClient.MySqlDataReader reader = cmd.ExecuteReader();
            StringBuilder builder = new StringBuilder();
            while(reader.Read())
            {
                builder.Append(reader[0].ToString());
            }
            ref_buffer = builder.ToString().ToCharArray();
            reader.Close();
            conn.Close();

            Bio.IO.BAM.BAMParser parser = new Bio.IO.BAM.BAMParser();
            // s_info holds this load alone, with the rows it packs.
            s_info.Clear();

            // Reads are taken for the bare chromosome name, with no "chr" prefix, from the file
            // the read target was built with.
            Bio.IO.SAM.SequenceAlignmentMap sam = parser.ParseRange(bamList.GetFile_name(), selected_chromosome_bam, txStart, txEnd);

            for (int b = 0; b < sam.QuerySequences.Count; b++)
            {
                string flag = sam.QuerySequences[b].Flag.ToString();

                // The flag's string form lists its set flag names, so any read marked as a
                // duplicate is skipped before it reaches a row or s_info.
                if (flag.Contains("Duplicate")) continue;

                s_temp.Chr = sam.QuerySequences[b].RName;
                // SAM positions are 1-based; Pos is stored 0-based, and the tooltip adds 1 back.
                s_temp.Pos = sam.QuerySequences[b].Pos - 1;
                s_temp.MPos = sam.QuerySequences[b].MPos;
                s_temp.QName = sam.QuerySequences[b].QName;
                s_temp.MapQ = sam.QuerySequences[b].MapQ;
                s_temp.ISize = sam.QuerySequences[b].ISize;
                // The raw read bases, which the CIGAR walk turns into the aligned Sequence.
                char[] read_bases = sam.QuerySequences[b].Sequences[0].Select(a => (char)a).ToArray();
                string cigar = sam.QuerySequences[b].CIGAR;

                StringBuilder sb = new StringBuilder();


                List<string> insertSeq = new List<string>();
                List<int> insert_start = new List<int>();

                //cigar phrase
                sb.Append("<");
                string value = null;
                // start_position walks the read's own bases and origin counts reference bases
                // consumed, so the two drift apart at soft clips, insertions and deletions.
                int start_position = 0; //position check 
                int origin = 0; //origin becase original ref, ahead of insertion read it is changing
                for (int i = 0; i < cigar.Length; i++)
                {
                    switch (cigar[i])
                    {
                        case '*':
                            break;
                        case 'M':
                        case '=':
                        case 'X':
                            // Matches copy read bases into the aligned text and advance along both
                            // the read and the reference.
                            for (int a = start_position; a < Convert.ToInt32(value) + start_position; a++)
                                sb.Append(read_bases[a]);
                            start_position += Convert.ToInt32(value);
                            origin += Convert.ToInt32(value);
                            value = null;
                            break;
                        case 'I':
                            // Inserted bases are kept out of the aligned text, so every character
                            // of Sequence between the markers stays one reference base. Each
                            // insertion is recorded with its reference offset.
                            StringBuilder insert = new StringBuilder();
                            for (int a = start_position; a < Convert.ToInt32(value) + start_position; a++)
                                insert.Append(read_bases[a]);
                            insertSeq.Add(insert.ToString());
                            insert_start.Add(origin);
                            start_position += Convert.ToInt32(value);
                            value = null;
                            break;
                        case 'D':
                        case 'N':
                            // Deletions and skipped regions use reference bases with no read
                            // bases, so each one is shown as '-' and only origin advances.
                            for (int k = 0; k < Convert.ToInt32(value); k++)
                            {
                                sb.Append('-');
                            }
                            origin += Convert.ToInt32(value);
                            value = null;
                            break;
                        case 'S':
                            // Soft-clipped bases are in the read but not aligned, so they are
                            // stepped over without output.
                            start_position += Convert.ToInt32(value);
                            value = null;
                            break;
                        // Hard-clipped and padding bases are not in the read, so only the pending
                        // count is dropped.
                        case 'H':
                        case 'P':
                            value = null;
                            break;
                        default:
                            value += cigar[i].ToString();
                            break;
                    }
                }
                sb.Append(">");
                // The '<' and '>' markers frame the aligned run, so Sequence.Length is the aligned
                // reference span plus 2.
                s_temp.Sequence = sb.ToString().ToCharArray();

                //when append in bamList, want sequence and index plus 

                s_temp.Insert_seq = insertSeq;
                s_temp.Insert_pos = insert_start;
                // The count includes both markers: for the 9-base example, RefEndPos = Pos + 10,
                // and the tooltip shows RefEndPos - 1.
                s_temp.RefEndPos = s_temp.Pos + s_temp.Sequence.Length - 1;
                s_temp.x = s_temp.Pos;


                // Rows are packed greedily: a read takes the first row whose row_end lies strictly
                // before its Pos. A new row opens when none fits, and y is the chosen row.
                for (int i = 0; i <= row_end.Count; i++)
                {
                    if (row_end.Count == i)
                    {
                        row_end.Add(s_temp.RefEndPos);
                        s_temp.y = i;
                        break;
                    }

                    // For example, rows ending at [150, 90] and a read at Pos 100: row 0 fails
                    // (150 is not below 100), row 1 takes it, and row_end[1] becomes its
                    // RefEndPos.
                    if (row_end[i] < s_temp.Pos)
                    {
                        row_end[i] = s_temp.RefEndPos;
                        s_temp.y = i;
                        break;
                    }
                }
                
                bamList.Append(ref s_temp);
                // A Clone is stored because s_temp is overwritten by the next read.
                s_info.Add(s_temp.Clone());
            }
            bamList.Distinct();
            read_depth = row_end.Count;
        }

        /// <summary>
        /// Counts halvings of the chromosome length until it is 100 or less; the trackbar maximum
        /// is that count plus 1. For a length of 1,000: 500, 250, 125 and 62 give level 5, and all
        /// four halvings fall below 100,000, so width_scale is 4. select_chromosome must already be
        /// numeric.
        /// </summary>
        void trackbar_max()
        {
            level = 1;
            int length = Form_main.chr_size[int.Parse(select_chromosome)];
            width_scale = 0;

            while (length > 100)
            {
                length = (int)(length *0.5);
                ++level;
                if (length < 100000)
                    ++width_scale;
            }

            trackBar.Maximum = level;
        }

        /// <summary>
        /// Draws the cytoband first, because CytoBand matches rows against comboBox_chr.Text.
        /// Splitting "chr7" or "chrX" on 'r' leaves "7" or "X". The window centre moves to the
        /// chromosome's midpoint, but no track is drawn until the trackbar changes.
        /// </summary>
        private void comboBox_chr_SelectedIndexChanged(object sender, EventArgs e)
        {
            CytoBand();
            selected_chromosome_bam = comboBox_chr.Text.Split('r')[1];
            select_chromosome = selected_chromosome_bam;
            if (select_chromosome.Equals("X")) select_chromosome = "23";
            else if (select_chromosome.Equals("Y")) select_chromosome = "24";
            center = Form_main.chr_size[int.Parse(select_chromosome)] / 2;
            foreach (Control item in tableLayoutPanel_Main.Controls)
                item.Enabled = true; 
            trackbar_max();
            trackBar.Enabled = true;
            textBox_position.Enabled = true;
        }

        /// <summary>
        /// Reads cytoBand_range.txt from the working directory as tab-separated rows: chromosome,
        /// band start, band end, stain in the fifth column, and chromosome length in the sixth.
        /// Positions scale to width - 1 pixels: a band starting at 500,000 on a 1,000,000-base
        /// chromosome in a 976-pixel box starts at 487.
        /// </summary>
        void CytoBand()
        {
            var regions = File.ReadAllLines("cytoBand_range.txt");

            result_cytoband = new Bitmap(pictureBox_cytoband.Width, pictureBox_cytoband.Height);
            Graphics gp = Graphics.FromImage(result_cytoband);

            Pen pen = new Pen(Color.Black, 1);
            SolidBrush brush = new SolidBrush(Color.Black);
            Rectangle rect = new Rectangle();
            rect.Y = 0;
            rect.Height = 9;

            string[] split;
            int start = 0, end = 0;
            bool centro = true;

            foreach (var item in regions)
            {
                split = item.Split('\t');
                if (!split[0].Equals(comboBox_chr.Text))
                    continue;

                start = (int)(int.Parse(split[1]) * ((pictureBox_cytoband.Width - 1) / double.Parse(split[5])));
                end = (int)(int.Parse(split[2]) * ((pictureBox_cytoband.Width - 1) / double.Parse(split[5])));


                switch (split[4])
                {
                    // Centromere rows alternate between a triangle pointing right and one pointing
                    // left, so two consecutive acen bands meet in a bow-tie; centro restarts at
                    // true on every call.
                    case "acen":
                        {
                            PointF[] points;
                            if (centro)
                            {
                                points = new PointF[] { new PointF(start, 0), new PointF(end, 5), new PointF(start, 9) };
                            }
                            else
                            {
                                points = new PointF[] { new PointF(end, 0), new PointF(start, 5), new PointF(end, 9) };
                            }
                            centro = !centro;
                            using (SolidBrush red = new SolidBrush(Color.Red))
                                gp.FillPolygon(red, points);
                            continue;
                        }
                    case "gvar":
                    case "gneg":
                    case "gbar":
                    case "stalk":
                        // These stains are only outlined, with no fill.
                        rect.X = start;
                        rect.Width = end - start;
                        gp.DrawRectangle(pen, rect);
                        continue;
                }
                // Other stains are read from the fifth character on, so "gpos50" gives alpha 100.
                // A suffix not listed keeps the previous band's brush colour, which starts as
                // opaque black.
                switch (split[4].Substring(4))
                {
                    case "25":
                        brush.Color = Color.FromArgb(25, Color.Black);
                        break;
                    case "50":
                        brush.Color = Color.FromArgb(100, Color.Black);
                        break;
                    case "75":
                        brush.Color = Color.FromArgb(150, Color.Black);
                        break;
                    case "100":
                        brush.Color = Color.FromArgb(255, Color.Black);
                        break;
                }
                rect.X = start;
                rect.Width = end - start;
                gp.FillRectangle(brush, rect);
                gp.DrawRectangle(pen, rect);
            }

            gp.Dispose();
            gp = Graphics.FromImage(result_cytoband);
            gp.DrawImage(result_cytoband, new PointF());
            gp.Dispose();
            pen.Dispose();
            brush.Dispose();

            // The new bitmap is assigned before the old one is disposed, so the picture box never
            // holds a disposed image.
            Image old = pictureBox_cytoband.Image;
            pictureBox_cytoband.Image = result_cytoband;
            if (old != null)
                old.Dispose();
        }

        private void CytoBandArea()
        {
            int start = (trackBar.Value == trackBar.Minimum) ? 1 : (int)((double)position / Form_main.chr_size[int.Parse(select_chromosome)] * this.pictureBox_cytoband.Width);
            int end = (trackBar.Value == trackBar.Minimum) ? pictureBox_cytoband.Width - 1 : (int)((double)(position + panel_length) / Form_main.chr_size[int.Parse(select_chromosome)] * this.pictureBox_cytoband.Width);
            end = ((end - start <= 0) ? 1 : (end - start));
            pictureBox_cytoband.Refresh();
            Graphics gp = pictureBox_cytoband.CreateGraphics();
            using (Pen red = new Pen(Color.Red, 3))
                gp.DrawRectangle(red, new Rectangle(start, 0, (end), 10));
            gp.Dispose();
        }

        /// <summary>
        /// Keeps the current centre while zooming: for a 200,000,000-base chromosome at scale 10,
        /// panel_length is 195,312 and the start becomes center - 97,656 before clamping.
        /// </summary>
        private void TrackBar_ValueChanged(object sender, EventArgs e)
        {
            scale = trackBar.Value;
                panel_length = (int)(Form_main.chr_size[int.Parse(select_chromosome)] * Math.Pow(0.5, scale));
                reposition(center - panel_length / 2);
           
                draw();

        }

        /// <summary>
        /// Clamps the window start to between 1 and chr_size - panel_length + 1, then reloads data
        /// when the window is narrower than 200,000 bases and within 500 bases of either edge of
        /// the loaded span. The first branch is skipped while the span starts at 0. For example,
        /// position 1,200,000 against the initial span 0..3,000 takes the second branch and loads
        /// 700,000..1,700,000.
        /// </summary>
        private void reposition(int new_pos)
        {
            if (new_pos <= 0)
            {
                position = 1;
            }
            else if (new_pos + panel_length > Form_main.chr_size[int.Parse(select_chromosome)])
            {
                position = Form_main.chr_size[int.Parse(select_chromosome)] - panel_length + 1;
            }
            else
            {
                position = new_pos;
            }
            center = position + panel_length / 2;

            if (position < bamfile_start_position + 500 && bamfile_start_position != 0 && panel_length * 0.5 < 100000)
            {
                bamfile_start_position = position - 500000;
                bamfile_end_position = position + 500000;
                if (bamfile_start_position < 0)
                    bamfile_start_position = 0;
                ref_seek(selected_chromosome_bam, bamfile_start_position, bamfile_end_position);
            }
            else if (position > bamfile_end_position - 500 && panel_length * 0.5 < 100000)
            {
                bamfile_start_position = position - 500000;
                bamfile_end_position = position + 500000;
                if (bamfile_start_position < 0)
                    bamfile_start_position = 0;
                ref_seek(selected_chromosome_bam, bamfile_start_position, bamfile_end_position);
            }
        }
        
        private void pictureBox_Read_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousing)
            {
                // The base under the cursor is position + e.X * panel_length / width. Shifting
                // position by its change from drag_base keeps the grabbed base under the pointer:
                // at one base per pixel, pressing at x=100 with position 5,000 gives 5,100; moving
                // to x=110 gives 5,110, so the start moves to 4,990 and drag_base again becomes
                // 5,100.
                if ((int)(position + (double)e.X / (pictureBox_Read.Width / (double)panel_length)) != drag_base)
                {
                    reposition(position - ((int)(position + (double)e.X / (pictureBox_Read.Width / (double)panel_length)) - drag_base));
                    drag_base = (int)(position + (double)e.X / (pictureBox_Read.Width / (double)panel_length));
                }
                draw();
            }

            if (select_chromosome != null)
            {
                draw();
                label_position.Text = "position : " + (position + (double)e.X / (pictureBox_Read.Width / (double)panel_length)).ToString("n0");
                textBox_position.Text = position.ToString("n0");
            }

            // Tooltips run only within 11 zoom steps of the maximum. Read rows are 15 pixels apart
            // and 10 tall after the wheel offset, and the last matching s_info entry wins. An
            // insertion is listed when the cursor is within 0.1 base of its 1-based position.
            if (scale >= (trackBar.Maximum - 11) && readToolTip)
            {
                double mouse_x = position + (double)e.X / (pictureBox_Read.Width / (double)panel_length);
                IEnumerable<Sequence_info> seq_info = s_info.Where(seq => seq.Pos <= mouse_x && seq.RefEndPos >= mouse_x && seq.Chr.Equals(selected_chromosome_bam));

                IEnumerable<Sequence_info> mouseY_info = seq_info.Where(seq => (((seq.y - wheel) * 15) <= e.Y ) && (((seq.y - wheel) * 15) + 10 >= e.Y));

                if (mouseY_info.Count() > 0)
                {
                    string tooltip = "read Name : " + mouseY_info.Last().QName + "\nStart/End : " + (mouseY_info.Last().Pos + 1).ToString() + " / " + (mouseY_info.Last().RefEndPos - 1).ToString();
                    for (int i = 0; i < mouseY_info.Last().Insert_pos.Count; i++)
                    {
                        int insert_position = mouseY_info.Last().Insert_pos[i] + mouseY_info.Last().Pos + 1;
                        if (mouse_x > (insert_position - 0.1) && mouse_x < (insert_position + 0.1))
                        {
                            tooltip += "\nInsertion : " + mouseY_info.Last().Insert_seq[i];
                        }
                    }
                    toolTip_Comment.SetToolTip(pictureBox_Read, tooltip);
                }
                else
                    toolTip_Comment.RemoveAll();
            }
        }

        private void pictureBox_Read_MouseDown(object sender, MouseEventArgs e)
        {
            mousing = true;
            // drag_base records the base under the cursor at the press, the anchor for dragging.
            drag_base = (int)(position + (double)e.X / (pictureBox_Read.Width / (double)panel_length));
        }

        private void pictureBox_Read_MouseUp(object sender, MouseEventArgs e)
        {
            mousing = false;
        }

        /// <summary>
        /// Redraws the ideogram box and then each track; the final character argument is what
        /// differs between the four targets.
        /// </summary>
        private void draw()
        {
            CytoBandArea();
            render2D.Draw_track(ref bamList, position, selected_chromosome_bam, bamfile_start_position, bamfile_end_position, 'b');
            render2D.Draw_track(ref coverage, position, selected_chromosome_bam, bamfile_start_position, bamfile_end_position,'c');
            render2D.Draw_track(ref refList, position, selected_chromosome_bam, bamfile_start_position, bamfile_end_position,'r');
            render2D.Draw_track(ref RenderTarget_RefGeneinfo, position, selected_chromosome_bam, bamfile_start_position, bamfile_end_position, 'a');
        }



        private void phenoToGenoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Enter, text that parses as a number once commas are removed becomes the new centre.
        /// Any other text is uppercased and looked up as name2 in the reference table; the first
        /// match supplies txStart and the chromosome, and no match leaves the view unchanged.
        /// Setting SelectedItem switches the chromosome through SelectedIndexChanged when the name
        /// is one of the listed items.
        /// </summary>
        private void textBox_position_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int output;
                if (!int.TryParse(textBox_position.Text.Replace(",", ""), out output))
                {
                    MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(Form_main.connection_string);
                    conn.Open();

                    string query = "select txStart, chrom from " + Form_main.reference_table + " where name2=@name2;";
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(query, conn);
                    cmd.Parameters.AddWithValue("@name2", textBox_position.Text.ToUpper());
                    MySql.Data.MySqlClient.MySqlDataReader reader = cmd.ExecuteReader();
                    if(!reader.Read())
                    {
                        conn.Close();
                        return;
                    }
                    comboBox_chr.SelectedItem = reader[1].ToString();
                    textBox_position.Text = reader[0].ToString();
                    output = int.Parse(reader[0].ToString());
                    reader.Close();
                    conn.Close();
                }
                center = output;
                // The zoom is fixed at step 17, which must lie within the trackbar's range. When
                // the value is already 17, no ValueChanged event is raised, so the same
                // computation is done here directly.
                if (trackBar.Value == 17)
                {
                    panel_length = (int)(Form_main.chr_size[int.Parse(select_chromosome)] * Math.Pow(0.5, scale));
                    reposition(center - panel_length / 2);

                    draw();
                }
                else
                    trackBar.Value = 17;
                trackBar.Enabled = true;
            }
        }

        private void PictureBox_Read_MouseHover(object sender, EventArgs e)
        {
            // Enables the read tooltips for as long as the cursor stays over the panel.
            readToolTip = true;
            // Under Mono the wheel goes to the focused control, so the panel under the cursor
            // takes the focus.
            pictureBox_Read.Focus();
        }

        private void PictureBox_Read_MouseLeave(object sender, EventArgs e)
        {
            toolTip_Comment.RemoveAll();
            readToolTip = false;
        }

        private void PictureBox_Gene_MouseHover(object sender, EventArgs e)
        {
            // The designer already attaches this handler. Each hover adds one more subscription
            // and each leave removes one, so the designer's subscription stays in place between
            // visits.
            this.pictureBox_Gene.MouseMove += PictureBox_Gene_MouseMove;
            pictureBox_Gene.Focus();
        }

        private void PictureBox_Gene_MouseMove(object sender, MouseEventArgs e)
        {
            if(scale >= (trackBar.Maximum - 11) ) { 
            int mouse_x = (int)(position + (double)e.X / (pictureBox_Gene.Width / (double)panel_length));
            // Genes are sorted by txEnd, so Last() picks the hit that ends farthest right. Gene
            // rows centre at ((y - exome_wheel) * 3 + 1) * 10 pixels with a hit band of ±4: row 2
            // at offset 0 answers to Y from 66 to 74.
            IEnumerable<RefGene_info> mouse_info = Form_main.refgene_info.Where(gene => gene.txStart <= mouse_x && gene.txEnd >= mouse_x && gene.chrom.Equals(select_chromosome)).OrderBy(gene => gene.txEnd);
            IEnumerable<RefGene_info> mouseY_info = mouse_info.Where(gene => ((gene.y - exome_wheel) * 3 + 1) * 10 - 4 <= e.Y && ((gene.y - exome_wheel) * 3 + 1) * 10 + 4 >= e.Y);

            if (mouseY_info.Count() > 0)
                toolTip_Comment.SetToolTip(pictureBox_Gene, "Transcript Name : " + mouseY_info.Last().name + "\nStart/End : " + (mouseY_info.Last().txStart + 1).ToString() + " / " + mouseY_info.Last().txEnd.ToString());
            else
                toolTip_Comment.RemoveAll();
            }
        }

        private void PictureBox_Gene_MouseLeave(object sender, EventArgs e)
        {
            toolTip_Comment.RemoveAll();
            pictureBox_Gene.MouseMove -= PictureBox_Gene_MouseMove;
        }

        private void PictureBox_Coverage_MouseMove(object sender, MouseEventArgs e)
        {
            if (scale >= (trackBar.Maximum - 11))
            {
                int mouse_x = (int)(position + (double)e.X / (pictureBox_Coverage.Width / (double)panel_length));
                if (coverage.GetCov_info() != null)
                {
                    // The coverage array is indexed by offset within the window, so mouse_x -
                    // position picks the depth under the cursor.
                    toolTip_Comment.SetToolTip(this.pictureBox_Coverage, "position : " + mouse_x.ToString("n0") + "\ndepth : " + coverage.GetCov_info()[mouse_x - position].ToString("n0"));
                }
            }
        }

        private void PictureBox_Coverage_MouseLeave(object sender, EventArgs e)
        {
            toolTip_Comment.RemoveAll();
            pictureBox_Coverage.MouseMove -= PictureBox_Coverage_MouseMove;
        }

        private void PictureBox_Coverage_MouseHover(object sender, EventArgs e)
        {
            this.pictureBox_Coverage.MouseMove += PictureBox_Coverage_MouseMove;
        }

        private void PictureBox_cytoband_MouseClick(object sender, MouseEventArgs e)
        {
            // The clicked fraction of the ideogram's width becomes the window start, not its
            // centre: x=488 of 976 on a 1,000,000-base chromosome starts the window at 500,000.
            reposition((int)(Form_main.chr_size[int.Parse(select_chromosome)] * (double)e.X / this.pictureBox_cytoband.Width));

            draw();
        }

        /// <summary>
        /// Wheel up scrolls the reads toward row 0; wheel down scrolls further, capped at the
        /// highest coverage value minus 1. Only the read track is redrawn. Nothing happens until
        /// coverage data exists.
        /// </summary>
        private void pictureBox_Read_Mouse_Wheel(object sender, MouseEventArgs e)
        {
            if(coverage.GetCov_info() != null) {
                int maximum = coverage.GetCov_info().Max();
                if (e.Delta > 0)
                {
                    if (wheel > 0)
                        --wheel;
                }
                else
                {
                    if (wheel < maximum-1)
                        ++wheel;
                }
                render2D.Draw_track(ref bamList, position, selected_chromosome_bam, bamfile_start_position, bamfile_end_position,'b');
            }
        }

        private void pictureBox_Gene_Mouse_Wheel(object sender, MouseEventArgs e)
        {
            // The gene panel scrolls the same way, bounded by the gene target's row depth minus 1.
            int maximum = RenderTarget_RefGeneinfo.GetRefGeneinfo_y_depth();
            if (e.Delta > 0)
            {
                if (exome_wheel > 0)
                    --exome_wheel;
            }
            else
            {
                if (exome_wheel < maximum - 1)
                    ++exome_wheel;
            }
            render2D.Draw_track(ref RenderTarget_RefGeneinfo, position, selected_chromosome_bam, bamfile_start_position, bamfile_end_position,'a');


        }

        /// <summary>
        /// Each Paint handler redraws only its own Direct2D target, and only once a chromosome is
        /// chosen.
        /// </summary>
        private void PictureBox_Reference_Paint(object sender, PaintEventArgs e)
        {
            if (selected_chromosome_bam != null)
            {
                render2D.Draw_track(ref refList, position, selected_chromosome_bam, bamfile_start_position, bamfile_end_position, 'r');

            }
        }

        private void PictureBox_Read_Paint(object sender, PaintEventArgs e)
        {
            if (selected_chromosome_bam != null)
            {
                render2D.Draw_track(ref bamList, position, selected_chromosome_bam, bamfile_start_position, bamfile_end_position, 'b');
            }
        }

        private void PictureBox_Gene_Paint(object sender, PaintEventArgs e)
        {
            if (selected_chromosome_bam != null)
            {
                render2D.Draw_track(ref RenderTarget_RefGeneinfo, position, selected_chromosome_bam, bamfile_start_position, bamfile_end_position, 'a');
            }
        }

        private void PictureBox_Coverage_Paint(object sender, PaintEventArgs e)
        {
            if (selected_chromosome_bam != null)
            {
                render2D.Draw_track(ref coverage, position, selected_chromosome_bam, bamfile_start_position, bamfile_end_position, 'c');
            }
        }

        private void GenomeViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the main form's flag so it knows this viewer is no longer open.
            mainForm.GenomeViewer_activation = false;
        }
    }
}
