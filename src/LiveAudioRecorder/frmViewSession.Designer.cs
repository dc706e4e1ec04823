namespace LiveAudioRecorder
{
    partial class frmViewSession
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewSession));
            this.buttonCd = new System.Windows.Forms.Button();
            this.listTracks = new System.Windows.Forms.ListView();
            this.colSeq = new System.Windows.Forms.ColumnHeader();
            this.columnLen = new System.Windows.Forms.ColumnHeader();
            this.columnTrackName = new System.Windows.Forms.ColumnHeader();
            this.columnFile = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameTrackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonMp3 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelSessionName = new System.Windows.Forms.Label();
            this.labelSessionDate = new System.Windows.Forms.Label();
            this.labelSessionPath = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonShowRecordings = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCd
            // 
            this.buttonCd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCd.Image = ((System.Drawing.Image)(resources.GetObject("buttonCd.Image")));
            this.buttonCd.Location = new System.Drawing.Point(196, 382);
            this.buttonCd.Name = "buttonCd";
            this.buttonCd.Size = new System.Drawing.Size(135, 43);
            this.buttonCd.TabIndex = 0;
            this.buttonCd.Text = "Burn to CD";
            this.buttonCd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCd.UseVisualStyleBackColor = true;
            this.buttonCd.Click += new System.EventHandler(this.buttonCd_Click);
            // 
            // listTracks
            // 
            this.listTracks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listTracks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSeq,
            this.columnLen,
            this.columnTrackName,
            this.columnFile});
            this.listTracks.ContextMenuStrip = this.contextMenuStrip1;
            this.listTracks.FullRowSelect = true;
            this.listTracks.Location = new System.Drawing.Point(16, 103);
            this.listTracks.Name = "listTracks";
            this.listTracks.Size = new System.Drawing.Size(455, 273);
            this.listTracks.TabIndex = 1;
            this.listTracks.UseCompatibleStateImageBehavior = false;
            this.listTracks.View = System.Windows.Forms.View.Details;
            this.listTracks.SelectedIndexChanged += new System.EventHandler(this.listTracks_SelectedIndexChanged);
            this.listTracks.DoubleClick += new System.EventHandler(this.listTracks_DoubleClick);
            // 
            // colSeq
            // 
            this.colSeq.Text = "#";
            this.colSeq.Width = 34;
            // 
            // columnLen
            // 
            this.columnLen.Text = "Length";
            this.columnLen.Width = 75;
            // 
            // columnTrackName
            // 
            this.columnTrackName.Text = "Track Name";
            this.columnTrackName.Width = 210;
            // 
            // columnFile
            // 
            this.columnFile.Text = "Filename";
            this.columnFile.Width = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameTrackToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(159, 26);
            // 
            // renameTrackToolStripMenuItem
            // 
            this.renameTrackToolStripMenuItem.Name = "renameTrackToolStripMenuItem";
            this.renameTrackToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.renameTrackToolStripMenuItem.Text = "Rename Track...";
            this.renameTrackToolStripMenuItem.Click += new System.EventHandler(this.renameTrackToolStripMenuItem_Click);
            // 
            // buttonMp3
            // 
            this.buttonMp3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMp3.Image = global::LiveAudioRecorder.Properties.Resources.blue_document_convert;
            this.buttonMp3.Location = new System.Drawing.Point(337, 382);
            this.buttonMp3.Name = "buttonMp3";
            this.buttonMp3.Size = new System.Drawing.Size(135, 43);
            this.buttonMp3.TabIndex = 2;
            this.buttonMp3.Text = "Convert to MP3";
            this.buttonMp3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonMp3.UseVisualStyleBackColor = true;
            this.buttonMp3.Click += new System.EventHandler(this.buttonMp3_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Session Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Session Date:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Session Tracks:";
            // 
            // labelSessionName
            // 
            this.labelSessionName.AutoSize = true;
            this.labelSessionName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSessionName.Location = new System.Drawing.Point(96, 18);
            this.labelSessionName.Name = "labelSessionName";
            this.labelSessionName.Size = new System.Drawing.Size(91, 13);
            this.labelSessionName.TabIndex = 6;
            this.labelSessionName.Text = "Session Name:";
            // 
            // labelSessionDate
            // 
            this.labelSessionDate.AutoSize = true;
            this.labelSessionDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSessionDate.Location = new System.Drawing.Point(96, 40);
            this.labelSessionDate.Name = "labelSessionDate";
            this.labelSessionDate.Size = new System.Drawing.Size(91, 13);
            this.labelSessionDate.TabIndex = 7;
            this.labelSessionDate.Text = "Session Name:";
            // 
            // labelSessionPath
            // 
            this.labelSessionPath.Location = new System.Drawing.Point(96, 63);
            this.labelSessionPath.Name = "labelSessionPath";
            this.labelSessionPath.Size = new System.Drawing.Size(327, 13);
            this.labelSessionPath.TabIndex = 8;
            this.labelSessionPath.Text = "()";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Session Path:";
            // 
            // buttonShowRecordings
            // 
            this.buttonShowRecordings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowRecordings.Image = ((System.Drawing.Image)(resources.GetObject("buttonShowRecordings.Image")));
            this.buttonShowRecordings.Location = new System.Drawing.Point(12, 382);
            this.buttonShowRecordings.Name = "buttonShowRecordings";
            this.buttonShowRecordings.Size = new System.Drawing.Size(175, 43);
            this.buttonShowRecordings.TabIndex = 11;
            this.buttonShowRecordings.Text = "Open Recording Folder";
            this.buttonShowRecordings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonShowRecordings.UseVisualStyleBackColor = true;
            this.buttonShowRecordings.Click += new System.EventHandler(this.buttonShowRecordings_Click);
            // 
            // frmViewSession
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 437);
            this.Controls.Add(this.buttonShowRecordings);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelSessionPath);
            this.Controls.Add(this.labelSessionDate);
            this.Controls.Add(this.labelSessionName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonMp3);
            this.Controls.Add(this.listTracks);
            this.Controls.Add(this.buttonCd);
            this.MinimumSize = new System.Drawing.Size(500, 475);
            this.Name = "frmViewSession";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Session";
            this.Load += new System.EventHandler(this.frmViewSession_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonCd;
        private System.Windows.Forms.ListView listTracks;
        private System.Windows.Forms.Button buttonMp3;
        private System.Windows.Forms.ColumnHeader colSeq;
        private System.Windows.Forms.ColumnHeader columnLen;
        private System.Windows.Forms.ColumnHeader columnFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelSessionName;
        private System.Windows.Forms.Label labelSessionDate;
        private System.Windows.Forms.Label labelSessionPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ColumnHeader columnTrackName;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem renameTrackToolStripMenuItem;
        private System.Windows.Forms.Button buttonShowRecordings;
    }
}
