namespace PhenoToGeno_Browser
{
    partial class GenomeViewer
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드 입니다.

        /// <summary>
        /// 디자이너 지?에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel_Top = new System.Windows.Forms.FlowLayoutPanel();
            this.comboBox_ref = new System.Windows.Forms.ComboBox();
            this.comboBox_chr = new System.Windows.Forms.ComboBox();
            this.textBox_position = new System.Windows.Forms.TextBox();
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.pictureBox_cytoband = new System.Windows.Forms.PictureBox();
            this.pictureBox_Reference = new System.Windows.Forms.PictureBox();
            this.label_position = new System.Windows.Forms.Label();
            this.pictureBox_Read = new System.Windows.Forms.PictureBox();
            this.pictureBox_Gene = new System.Windows.Forms.PictureBox();
            this.pictureBox_Coverage = new System.Windows.Forms.PictureBox();
            this.toolTip_Comment = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel_Main.SuspendLayout();
            this.flowLayoutPanel_Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_cytoband)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Reference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Read)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Gene)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Coverage)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.flowLayoutPanel_Top, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.pictureBox_cytoband, 0, 1);
            this.tableLayoutPanel_Main.Controls.Add(this.pictureBox_Reference, 0, 4);
            this.tableLayoutPanel_Main.Controls.Add(this.label_position, 0, 6);
            this.tableLayoutPanel_Main.Controls.Add(this.pictureBox_Read, 0, 5);
            this.tableLayoutPanel_Main.Controls.Add(this.pictureBox_Gene, 0, 3);
            this.tableLayoutPanel_Main.Controls.Add(this.pictureBox_Coverage, 0, 2);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 7;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(984, 961);
            this.tableLayoutPanel_Main.TabIndex = 2;
            // 
            // flowLayoutPanel_Top
            // 
            this.flowLayoutPanel_Top.Controls.Add(this.comboBox_ref);
            this.flowLayoutPanel_Top.Controls.Add(this.comboBox_chr);
            this.flowLayoutPanel_Top.Controls.Add(this.textBox_position);
            this.flowLayoutPanel_Top.Controls.Add(this.trackBar);
            this.flowLayoutPanel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel_Top.Location = new System.Drawing.Point(4, 4);
            this.flowLayoutPanel_Top.Margin = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel_Top.Name = "flowLayoutPanel_Top";
            this.flowLayoutPanel_Top.Size = new System.Drawing.Size(976, 42);
            this.flowLayoutPanel_Top.TabIndex = 1;
            // 
            // comboBox_ref
            // 
            this.comboBox_ref.Enabled = false;
            this.comboBox_ref.FormattingEnabled = true;
            this.comboBox_ref.Items.AddRange(new object[] {
            "Human hg19",
            "Human hg38"});
            this.comboBox_ref.Location = new System.Drawing.Point(4, 4);
            this.comboBox_ref.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_ref.Name = "comboBox_ref";
            this.comboBox_ref.Size = new System.Drawing.Size(171, 20);
            this.comboBox_ref.TabIndex = 0;
            this.comboBox_ref.Text = "Human hg19";
            // 
            // comboBox_chr
            // 
            this.comboBox_chr.FormattingEnabled = true;
            this.comboBox_chr.Items.AddRange(new object[] {
            "chr1",
            "chr2",
            "chr3",
            "chr4",
            "chr5",
            "chr6",
            "chr7",
            "chr8",
            "chr9",
            "chr10",
            "chr11",
            "chr12",
            "chr13",
            "chr14",
            "chr15",
            "chr16",
            "chr17",
            "chr18",
            "chr19",
            "chr20",
            "chr21",
            "chr22",
            "chrX",
            "chrY"});
            this.comboBox_chr.Location = new System.Drawing.Point(183, 4);
            this.comboBox_chr.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_chr.Name = "comboBox_chr";
            this.comboBox_chr.Size = new System.Drawing.Size(171, 20);
            this.comboBox_chr.TabIndex = 1;
            this.comboBox_chr.Text = "Chromosome";
            this.comboBox_chr.SelectedIndexChanged += new System.EventHandler(this.comboBox_chr_SelectedIndexChanged);
            // 
            // textBox_position
            // 
            this.textBox_position.Enabled = false;
            this.textBox_position.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_position.Location = new System.Drawing.Point(362, 4);
            this.textBox_position.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_position.Name = "textBox_position";
            this.textBox_position.Size = new System.Drawing.Size(141, 21);
            this.textBox_position.TabIndex = 2;
            this.textBox_position.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_position_KeyDown);
            // 
            // trackBar
            // 
            this.trackBar.Enabled = false;
            this.trackBar.Location = new System.Drawing.Point(511, 4);
            this.trackBar.Margin = new System.Windows.Forms.Padding(4);
            this.trackBar.Maximum = 22;
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(270, 45);
            this.trackBar.TabIndex = 3;
            this.trackBar.ValueChanged += new System.EventHandler(this.TrackBar_ValueChanged);
            // 
            // pictureBox_cytoband
            // 
            this.pictureBox_cytoband.BackColor = System.Drawing.Color.White;
            this.pictureBox_cytoband.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_cytoband.Location = new System.Drawing.Point(4, 54);
            this.pictureBox_cytoband.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox_cytoband.Name = "pictureBox_cytoband";
            this.pictureBox_cytoband.Size = new System.Drawing.Size(976, 37);
            this.pictureBox_cytoband.TabIndex = 2;
            this.pictureBox_cytoband.TabStop = false;
            this.pictureBox_cytoband.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PictureBox_cytoband_MouseClick);
            // 
            // pictureBox_Reference
            // 
            this.pictureBox_Reference.BackColor = System.Drawing.Color.White;
            this.pictureBox_Reference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_Reference.Location = new System.Drawing.Point(4, 254);
            this.pictureBox_Reference.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox_Reference.Name = "pictureBox_Reference";
            this.pictureBox_Reference.Size = new System.Drawing.Size(976, 37);
            this.pictureBox_Reference.TabIndex = 4;
            this.pictureBox_Reference.TabStop = false;
            this.pictureBox_Reference.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox_Reference_Paint);
            // 
            // label_position
            // 
            this.label_position.AutoSize = true;
            this.label_position.Location = new System.Drawing.Point(4, 931);
            this.label_position.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_position.Name = "label_position";
            this.label_position.Size = new System.Drawing.Size(0, 12);
            this.label_position.TabIndex = 4;
            // 
            // pictureBox_Read
            // 
            this.pictureBox_Read.BackColor = System.Drawing.Color.White;
            this.pictureBox_Read.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_Read.Location = new System.Drawing.Point(4, 299);
            this.pictureBox_Read.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox_Read.Name = "pictureBox_Read";
            this.pictureBox_Read.Size = new System.Drawing.Size(976, 628);
            this.pictureBox_Read.TabIndex = 4;
            this.pictureBox_Read.TabStop = false;
            this.pictureBox_Read.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox_Read_Paint);
            this.pictureBox_Read.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Read_MouseDown);
            this.pictureBox_Read.MouseLeave += new System.EventHandler(this.PictureBox_Read_MouseLeave);
            this.pictureBox_Read.MouseHover += new System.EventHandler(this.PictureBox_Read_MouseHover);
            this.pictureBox_Read.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Read_MouseMove);
            this.pictureBox_Read.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Read_MouseUp);
            this.pictureBox_Read.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Read_Mouse_Wheel);
            // 
            // pictureBox_Gene
            // 
            this.pictureBox_Gene.BackColor = System.Drawing.Color.White;
            this.pictureBox_Gene.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_Gene.Location = new System.Drawing.Point(4, 189);
            this.pictureBox_Gene.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox_Gene.Name = "pictureBox_Gene";
            this.pictureBox_Gene.Size = new System.Drawing.Size(976, 57);
            this.pictureBox_Gene.TabIndex = 3;
            this.pictureBox_Gene.TabStop = false;
            this.pictureBox_Gene.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox_Gene_Paint);
            this.pictureBox_Gene.MouseLeave += new System.EventHandler(this.PictureBox_Gene_MouseLeave);
            this.pictureBox_Gene.MouseHover += new System.EventHandler(this.PictureBox_Gene_MouseHover);
            this.pictureBox_Gene.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureBox_Gene_MouseMove);
            this.pictureBox_Gene.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Gene_Mouse_Wheel);
            // 
            // pictureBox_Coverage
            // 
            this.pictureBox_Coverage.BackColor = System.Drawing.Color.White;
            this.pictureBox_Coverage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_Coverage.Location = new System.Drawing.Point(4, 99);
            this.pictureBox_Coverage.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox_Coverage.Name = "pictureBox_Coverage";
            this.pictureBox_Coverage.Size = new System.Drawing.Size(976, 82);
            this.pictureBox_Coverage.TabIndex = 5;
            this.pictureBox_Coverage.TabStop = false;
            this.pictureBox_Coverage.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox_Coverage_Paint);
            this.pictureBox_Coverage.MouseLeave += new System.EventHandler(this.PictureBox_Coverage_MouseLeave);
            this.pictureBox_Coverage.MouseHover += new System.EventHandler(this.PictureBox_Coverage_MouseHover);
            this.pictureBox_Coverage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureBox_Coverage_MouseMove);
            // 
            // GenomeViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 961);
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Name = "GenomeViewer";
            this.Text = "GenomeBrowser";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GenomeViewer_FormClosed);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.tableLayoutPanel_Main.PerformLayout();
            this.flowLayoutPanel_Top.ResumeLayout(false);
            this.flowLayoutPanel_Top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_cytoband)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Reference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Read)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Gene)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Coverage)).EndInit();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Top;
        private System.Windows.Forms.ComboBox comboBox_ref;
        private System.Windows.Forms.ComboBox comboBox_chr;
        private System.Windows.Forms.TextBox textBox_position;
        private System.Windows.Forms.TrackBar trackBar;
        private System.Windows.Forms.PictureBox pictureBox_cytoband;
        private System.Windows.Forms.PictureBox pictureBox_Reference;
        private System.Windows.Forms.Label label_position;
        private System.Windows.Forms.PictureBox pictureBox_Read;
        private System.Windows.Forms.PictureBox pictureBox_Gene;
        private System.Windows.Forms.PictureBox pictureBox_Coverage;
        private System.Windows.Forms.ToolTip toolTip_Comment;

        #endregion
    }
}
