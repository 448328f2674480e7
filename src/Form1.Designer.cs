namespace MKVI_Logfile_Analyzer
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblTotalDiveTime = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lbLogFiles = new System.Windows.Forms.ListBox();
            this.lbFields = new System.Windows.Forms.ListBox();
            this.cbShowDepth = new System.Windows.Forms.CheckBox();
            this.btnCreateGraphImages = new System.Windows.Forms.Button();
            this.btnSaveCurrentGraph = new System.Windows.Forms.Button();
            this.graph = new ZedGraph.ZedGraphControl();
            this.label2 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bgwCalculateDiveTime = new System.ComponentModel.BackgroundWorker();
            this.lblO2HeDiluent = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select Field:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(12, 48);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblO2HeDiluent);
            this.splitContainer1.Panel1.Controls.Add(this.cbShowDepth);
            this.splitContainer1.Panel1.Controls.Add(this.lblTotalDiveTime);
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.Controls.Add(this.btnCreateGraphImages);
            this.splitContainer1.Panel1.Controls.Add(this.btnSaveCurrentGraph);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.graph);
            this.splitContainer1.Size = new System.Drawing.Size(1615, 835);
            this.splitContainer1.SplitterDistance = 288;
            this.splitContainer1.TabIndex = 8;
            // 
            // lblTotalDiveTime
            // 
            this.lblTotalDiveTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalDiveTime.AutoSize = true;
            this.lblTotalDiveTime.Location = new System.Drawing.Point(3, 715);
            this.lblTotalDiveTime.Name = "lblTotalDiveTime";
            this.lblTotalDiveTime.Size = new System.Drawing.Size(156, 13);
            this.lblTotalDiveTime.TabIndex = 9;
            this.lblTotalDiveTime.Text = "Total Dive Time: still calculating";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lbLogFiles);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.lbFields);
            this.splitContainer2.Panel2.Controls.Add(this.label1);
            this.splitContainer2.Size = new System.Drawing.Size(288, 712);
            this.splitContainer2.SplitterDistance = 355;
            this.splitContainer2.TabIndex = 8;
            // 
            // lbLogFiles
            // 
            this.lbLogFiles.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbLogFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbLogFiles.FormattingEnabled = true;
            this.lbLogFiles.Location = new System.Drawing.Point(0, 0);
            this.lbLogFiles.Name = "lbLogFiles";
            this.lbLogFiles.Size = new System.Drawing.Size(288, 355);
            this.lbLogFiles.TabIndex = 0;
            this.lbLogFiles.SelectedIndexChanged += new System.EventHandler(this.lbLogFiles_SelectedIndexChanged);
            // 
            // lbFields
            // 
            this.lbFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFields.FormattingEnabled = true;
            this.lbFields.Location = new System.Drawing.Point(0, 0);
            this.lbFields.Name = "lbFields";
            this.lbFields.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbFields.Size = new System.Drawing.Size(288, 353);
            this.lbFields.TabIndex = 0;
            this.lbFields.SelectedIndexChanged += new System.EventHandler(this.lbFields_SelectedIndexChanged);
            // 
            // cbShowDepth
            // 
            this.cbShowDepth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbShowDepth.AutoSize = true;
            this.cbShowDepth.Enabled = false;
            this.cbShowDepth.Location = new System.Drawing.Point(6, 731);
            this.cbShowDepth.Name = "cbShowDepth";
            this.cbShowDepth.Size = new System.Drawing.Size(119, 17);
            this.cbShowDepth.TabIndex = 6;
            this.cbShowDepth.Text = "Always show Depth";
            this.cbShowDepth.UseVisualStyleBackColor = true;
            this.cbShowDepth.CheckedChanged += new System.EventHandler(this.cbShowDepth_CheckedChanged);
            // 
            // btnCreateGraphImages
            // 
            this.btnCreateGraphImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateGraphImages.Enabled = false;
            this.btnCreateGraphImages.Location = new System.Drawing.Point(0, 767);
            this.btnCreateGraphImages.Name = "btnCreateGraphImages";
            this.btnCreateGraphImages.Size = new System.Drawing.Size(288, 31);
            this.btnCreateGraphImages.TabIndex = 4;
            this.btnCreateGraphImages.Text = "Create All Graph Images";
            this.btnCreateGraphImages.UseVisualStyleBackColor = true;
            this.btnCreateGraphImages.Click += new System.EventHandler(this.btnCreateGraphImages_Click);
            // 
            // btnSaveCurrentGraph
            // 
            this.btnSaveCurrentGraph.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveCurrentGraph.Enabled = false;
            this.btnSaveCurrentGraph.Location = new System.Drawing.Point(0, 804);
            this.btnSaveCurrentGraph.Name = "btnSaveCurrentGraph";
            this.btnSaveCurrentGraph.Size = new System.Drawing.Size(288, 31);
            this.btnSaveCurrentGraph.TabIndex = 5;
            this.btnSaveCurrentGraph.Text = "Save Current Graph";
            this.btnSaveCurrentGraph.UseVisualStyleBackColor = true;
            this.btnSaveCurrentGraph.Click += new System.EventHandler(this.btnSaveCurrentGraph_Click);
            // 
            // graph
            // 
            this.graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graph.Location = new System.Drawing.Point(0, 0);
            this.graph.Name = "graph";
            this.graph.ScrollGrace = 0D;
            this.graph.ScrollMaxX = 0D;
            this.graph.ScrollMaxY = 0D;
            this.graph.ScrollMaxY2 = 0D;
            this.graph.ScrollMinX = 0D;
            this.graph.ScrollMinY = 0D;
            this.graph.ScrollMinY2 = 0D;
            this.graph.Size = new System.Drawing.Size(1323, 835);
            this.graph.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Select Logfile";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1639, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingToolStripMenuItem.Text = "Settings";
            this.settingToolStripMenuItem.Click += new System.EventHandler(this.settingToolStripMenuItem_Click);
            // 
            // bgwCalculateDiveTime
            // 
            this.bgwCalculateDiveTime.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCalculateDiveTime_DoWork);
            this.bgwCalculateDiveTime.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCalculateDiveTime_RunWorkerCompleted);
            // 
            // lblO2HeDiluent
            // 
            this.lblO2HeDiluent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblO2HeDiluent.AutoSize = true;
            this.lblO2HeDiluent.Location = new System.Drawing.Point(3, 751);
            this.lblO2HeDiluent.Name = "lblO2HeDiluent";
            this.lblO2HeDiluent.Size = new System.Drawing.Size(77, 13);
            this.lblO2HeDiluent.TabIndex = 10;
            this.lblO2HeDiluent.Text = "O2 % in diluent";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1639, 895);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "Form1";
            this.Text = "Poseidon Discovery MKVI Logfile Analyzer by Jane Doe www.divelog.example";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListBox lbFields;
        private System.Windows.Forms.Button btnCreateGraphImages;
        private System.Windows.Forms.Button btnSaveCurrentGraph;
        private System.Windows.Forms.CheckBox cbShowDepth;
        private ZedGraph.ZedGraphControl graph;
        private System.Windows.Forms.ListBox lbLogFiles;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.Label lblTotalDiveTime;
        private System.ComponentModel.BackgroundWorker bgwCalculateDiveTime;
        private System.Windows.Forms.Label lblO2HeDiluent;
    }
}
