/*
 * Drives the browser end to end. Each test starts Form_main with a BAM path, chromosome and
 * position and lets OnShown open the GenomeViewer. It then reaches private fields and handlers by
 * reflection to check what was loaded and drawn. Much of that state is static on GenomeViewer and
 * outlives a viewer, so tests put back what they change. xUnit calls Dispose after each test,
 * which restores the connection string and closes every form. After one_connection, a connection
 * left open makes the next query time out, so some checks pass just by not throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PhenoToGeno_Browser;
using Xunit;

/// <summary>
/// Runs the program on the sample data (db/setup.sh) as its start command does, then drives the
/// viewer through its own handlers. The view at SNP 5130 on chr7 spans 5112 .. 5149.
/// </summary>
public class GenomeViewerTests : IDisposable
{
    /// <summary>
    /// Covers private instance and static members alike, so get(null, name) reads a static field of
    /// GenomeViewer.
    /// </summary>
    const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    static readonly string connection_string = Form_main.connection_string;

    /// <summary>
    /// Leaves one pooled connection, so a connection that is not handed back stops the next one.
    /// </summary>
    static void one_connection()
    {
        // Two seconds is how long a second Open waits for the only pooled connection before it
        // throws.
        Form_main.connection_string = connection_string + ";Max Pool Size=1;Connection Timeout=2";
    }

    static GenomeViewer open(Form_main main)
    {
        main.Show();
        // Shown is posted as a message, so DoEvents must run before OnShown opens the viewer;
        // Single then fails unless exactly one GenomeViewer is open.
        Application.DoEvents();
        return Application.OpenForms.OfType<GenomeViewer>().Single();
    }

    static GenomeViewer open_at_snp()
    {
        // At full zoom panel_length is (int)(159138663 * 0.5^22) = 37, so position becomes 5130 -
        // 37 / 2 = 5112 and the view ends at 5149.
        return open(new Form_main(new[] { "sample.bam", "7", "5130" }));
    }

    static object get(object viewer, string name)
    {
        return typeof(GenomeViewer).GetField(name, hidden).GetValue(viewer);
    }

    static void invoke(object target, string name, params object[] args)
    {
        target.GetType().GetMethod(name, hidden).Invoke(target, args);
    }

    static MouseEventArgs mouse(int x, int y, int delta = 0)
    {
        return new MouseEventArgs(MouseButtons.Left, 1, x, y, delta);
    }

    /// <summary>
    /// The first pixel of 1-based view coordinate c.
    /// </summary>
    static int pixel(GenomeViewer viewer, int c)
    {
        // Inverts Render2D's x = (c - position) * width / panel_length; Ceiling takes the first
        // whole pixel at or right of c's left edge, so a handler dividing the pixel by the base
        // width gets c back, not c - 1.
        return (int)Math.Ceiling((c - (int)get(viewer, "position")) * (double)((Control)get(viewer, "pictureBox_Read")).Width / (int)get(viewer, "panel_length"));
    }

    static Sequence_info read(string name)
    {
        return GenomeViewer.s_info.Single(r => r.QName == name);
    }

    static string reference(int start, int length)
    {
        // With the window starting at 0, ref_buffer index 0 holds base 1, so start is a 1-based
        // reference coordinate here.
        return new string(GenomeViewer.ref_buffer, start - 1, length);
    }

    public void Dispose()
    {
        Form_main.connection_string = connection_string;
        // Newest forms close first, so a viewer closes, clearing GenomeViewer_activation, before
        // its Form_main.
        foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
            form.Close();
    }

    [Fact]
    public void Start_opens_one_viewer_at_a_SNP_fully_zoomed_in_and_again_after_closing()
    {
        Form_main main = new Form_main(new[] { "sample.bam", "7", "5130" });
        GenomeViewer viewer = open(main);
        TrackBar trackBar = (TrackBar)get(viewer, "trackBar");
        Assert.True(main.GenomeViewer_activation);
        Assert.Equal("7", GenomeViewer.select_chromosome);
        Assert.Equal("chr7", ((ComboBox)get(viewer, "comboBox_chr")).Text);
        Assert.Equal(22, trackBar.Maximum);
        Assert.Equal(trackBar.Maximum, trackBar.Value);
        Assert.NotNull(((PictureBox)get(viewer, "pictureBox_cytoband")).Image);
        Assert.True(((TextBox)get(viewer, "textBox_position")).Enabled);
        Assert.Equal(5112, get(viewer, "position"));
        Assert.Equal(0, GenomeViewer.bamfile_start_position);

        // A second SNP at full zoom moves the view there.
        viewer.call(new Form_main.gene_list_tag_add { chrom = "7" }, 5300);
        // 5300 - 37 / 2 = 5282: the view centres on the new position at the same scale.
        Assert.Equal(5300 - (int)get(viewer, "panel_length") / 2, get(viewer, "position"));

        // The button opens no second viewer while one is open.
        invoke(main, "button_viewer_Click", null, EventArgs.Empty);
        // GenomeViewer_activation is still true, so the click returns before any file dialog is
        // shown.
        Assert.Single(Application.OpenForms.OfType<GenomeViewer>());

        viewer.Close();
        Assert.False(main.GenomeViewer_activation);
        main.Close();
        open_at_snp();
        Assert.Contains(GenomeViewer.s_info, r => r.QName == "del1");
    }

    [Fact]
    public void Ref_seek_aligns_reads_by_their_CIGAR_and_packs_them_in_rows()
    {
        open_at_snp();
        // The window starts at 0, so ref_buffer holds rows 1 and 2 from base 1.
        Assert.Equal(1000000, GenomeViewer.ref_buffer.Length);
        // del1 gives '<', 20 bases, '--' for 5120 and 5121, 28 bases and '>': 52 characters from
        // Pos 5099, so '>' sits at 5099 + 51 = 5150, its RefEndPos.
        Assert.Equal("<" + reference(5100, 20) + "--" + reference(5122, 28) + ">", new string(read("del1").Sequence));
        Assert.Equal("<" + reference(5120, 47) + ">", new string(read("ins1").Sequence));
        // The inserted bases stay out of Sequence, so ins1 still spans 47 reference bases; 25 is
        // their offset from Pos.
        Assert.Equal(new[] { "GGG" }, read("ins1").Insert_seq);
        Assert.Equal(new[] { 25 }, read("ins1").Insert_pos);
        Assert.Equal("<" + reference(5140, 45) + ">", new string(read("soft1").Sequence));
        Assert.Equal("<" + reference(5160, 45) + ">", new string(read("hard1").Sequence));
        Assert.Equal(5099, read("del1").Pos);
        Assert.Equal(5150, read("del1").RefEndPos);
        Assert.DoesNotContain(GenomeViewer.s_info, r => r.QName == "dup1");
        // Both pair1 records survive Distinct, which compares name together with place, mate place
        // and aligned text.
        Assert.Equal(2, GenomeViewer.s_info.Count(r => r.QName == "pair1"));

        // No two reads on one row may touch, bounds inclusive from Pos to RefEndPos, and
        // read_depth is the row count.
        foreach (Sequence_info a in GenomeViewer.s_info)
            Assert.DoesNotContain(GenomeViewer.s_info, b => b != a && b.y == a.y && b.Pos <= a.RefEndPos && a.Pos <= b.RefEndPos);
        Assert.Equal(GenomeViewer.s_info.Max(r => r.y) + 1, GenomeViewer.read_depth);

        // A skipped region reads as a deletion; = and X align as M does.
        Assert.Equal("<" + reference(6001, 10) + new string('-', 100) + reference(6111, 10) + ">", new string(read("spl1").Sequence));
        Assert.Equal("<" + reference(6201, 10) + "T" + reference(6212, 9) + ">", new string(read("eq1").Sequence));

        // With one pooled connection, the second call times out unless the first handed its
        // connection back.
        one_connection();
        GenomeViewer.ref_seek("7", 0, 505130);
        GenomeViewer.ref_seek("7", 0, 505130);
    }

    [Fact]
    public void Tracks_hold_what_the_tooltips_name()
    {
        GenomeViewer viewer = open_at_snp();
        int position = (int)get(viewer, "position");
        int[] cov = GenomeViewer.coverage.GetCov_info();
        // A base counts a read when it lies strictly between the read's '<' at Pos and '>' at
        // RefEndPos.
        for (int c = position; c < position + 30; c++)
            Assert.Equal(GenomeViewer.s_info.Count(r => r.Pos < c && c < r.RefEndPos), cov[c - position]);

        ToolTip toolTip = (ToolTip)get(viewer, "toolTip_Comment");
        Control reads = (Control)get(viewer, "pictureBox_Read"), genes = (Control)get(viewer, "pictureBox_Gene");
        invoke(viewer, "PictureBox_Read_MouseHover", reads, EventArgs.Empty);
        // y * 15 + 5 is the middle of the read's 10-pixel bar at wheel 0; the tooltip then gives
        // Pos + 1 = 5100 and RefEndPos - 1 = 5149.
        invoke(viewer, "pictureBox_Read_MouseMove", reads, mouse(pixel(viewer, 5125), read("del1").y * 15 + 5));
        Assert.Equal("read Name : del1\nStart/End : 5100 / 5149", toolTip.GetToolTip(reads));
        invoke(viewer, "pictureBox_Read_MouseMove", reads, mouse(pixel(viewer, 5145), read("ins1").y * 15 + 5));
        Assert.Contains("Insertion : GGG", toolTip.GetToolTip(reads));

        // Three overlapping transcripts take three rows.
        Assert.Equal(3, GenomeViewer.RenderTarget_RefGeneinfo.GetRefGeneinfo_y_depth());
        foreach (RefGene_info gene in Form_main.refgene_info.Where(g => g.chrom == "7"))
        {
            // (y * 3 + 1) * 10 is the pixel row of the gene's line at exome_wheel 0; each chr7
            // gene is expected to cover base 5140.
            invoke(viewer, "PictureBox_Gene_MouseMove", genes, mouse(pixel(viewer, 5140), (gene.y * 3 + 1) * 10));
            Assert.Contains(gene.name, toolTip.GetToolTip(genes));
        }
    }

    [Fact]
    public void Position_box_goes_to_a_gene_symbol_on_its_chromosome()
    {
        GenomeViewer viewer = open_at_snp();
        TextBox box = (TextBox)get(viewer, "textBox_position");
        one_connection();
        // The failed lookup must give back its connection, or the second search finds none free
        // and times out.
        box.Text = "nosuchgene";
        invoke(viewer, "textBox_position_KeyDown", box, new KeyEventArgs(Keys.Return));
        box.Text = "genex";
        invoke(viewer, "textBox_position_KeyDown", box, new KeyEventArgs(Keys.Return));
        Assert.Equal("23", GenomeViewer.select_chromosome);
        Assert.Equal("chrX", ((ComboBox)get(viewer, "comboBox_chr")).Text);
        // On chrX at scale 17, panel_length is (int)(155270560 * 0.5^17) = 1184, so position + 592
        // = 1000000 centres the view on the gene's place.
        Assert.Equal(17, GenomeViewer.scale);
        Assert.Equal(1000000, (int)get(viewer, "position") + (int)get(viewer, "panel_length") / 2);
    }

    [Fact]
    public void Dragging_and_the_ideogram_move_the_view_and_a_reload_lists_no_read_twice()
    {
        GenomeViewer viewer = open_at_snp();
        Control reads = (Control)get(viewer, "pictureBox_Read");
        int before = (int)get(viewer, "position");
        // Dragging 10 bases' worth of pixels to the left moves the view 10 bases forward.
        invoke(viewer, "pictureBox_Read_MouseDown", reads, mouse(pixel(viewer, 5140), 0));
        invoke(viewer, "pictureBox_Read_MouseMove", reads, mouse(pixel(viewer, 5130), 0));
        invoke(viewer, "pictureBox_Read_MouseUp", reads, mouse(pixel(viewer, 5130), 0));
        Assert.Equal(before + 10, get(viewer, "position"));

        // Within 500 bases of the loaded window's end, a window that still holds the reads loads.
        int end = GenomeViewer.bamfile_end_position;
        invoke(viewer, "reposition", end - 100);
        Assert.Equal(end - 100 - 500000, GenomeViewer.bamfile_start_position);
        List<Sequence_info> loaded = ((RenderTarget)get(null, "bamList")).reads;
        // Reads held by both windows appear once, and del1 from the first view is still held.
        Assert.Equal(loaded.Distinct().Count(), loaded.Count);
        Assert.Contains(loaded, r => r.QName == "del1");

        // Half the ideogram's width lands near the middle of chr7; the range allows for pixel
        // rounding.
        invoke(viewer, "PictureBox_cytoband_MouseClick", null, mouse(((Control)get(viewer, "pictureBox_cytoband")).Width / 2, 5));
        Assert.InRange((int)get(viewer, "position"), Form_main.chr_size[7] / 2 - 1, Form_main.chr_size[7] / 2 + 1);
    }

    [Fact]
    public void Wheel_scrolls_read_rows_and_gene_rows_within_their_depth()
    {
        GenomeViewer viewer = open_at_snp();
        // A negative delta scrolls down one row; scrolling up stops at 0.
        invoke(viewer, "pictureBox_Read_Mouse_Wheel", null, mouse(0, 0, -120));
        Assert.Equal(1, GenomeViewer.wheel);
        invoke(viewer, "pictureBox_Read_Mouse_Wheel", null, mouse(0, 0, 120));
        invoke(viewer, "pictureBox_Read_Mouse_Wheel", null, mouse(0, 0, 120));
        Assert.Equal(0, GenomeViewer.wheel);
        // Five steps down stop at 2, the last of the three gene rows.
        for (int i = 0; i < 5; i++)
            invoke(viewer, "pictureBox_Gene_Mouse_Wheel", null, mouse(0, 0, -120));
        Assert.Equal(2, GenomeViewer.exome_wheel);
        // exome_wheel is static and would shift gene rows in later tests.
        GenomeViewer.exome_wheel = 0;
    }

    [Fact]
    public void Gene_records_sort_by_start_deduplicate_by_name_and_clone()
    {
        RefGene_info a = new RefGene_info { name = "NM_1", name2 = "A", chrom = "7", exonCount = 2, txStart = 30 };
        RefGene_info b = new RefGene_info { name = "NM_1", name2 = "A", chrom = "7", exonCount = 2, txStart = 10 };
        RefGene_info c = new RefGene_info { name = "NM_1", name2 = "A", chrom = "7", exonCount = 3, txStart = 20 };
        List<RefGene_info> genes = new List<RefGene_info> { a, b, c };
        genes.Sort();
        Assert.Equal(new[] { b, c, a }, genes);
        // a and b differ only in txStart and count as one, while c's exonCount keeps it apart.
        Assert.Equal(2, genes.Distinct().Count());
        // y is outside equality, and the copy's y is its own.
        RefGene_info copy = a.Clone();
        copy.y = 5;
        Assert.Equal(a, copy);
        Assert.Equal(0, a.y);
        // The sample's repeated NM_000003 row is loaded once.
        Assert.Single(Form_main.refgene_info, g => g.name == "NM_000003");
    }
}
