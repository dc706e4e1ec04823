namespace LiveAudioRecorder
{
    partial class frmRecordLive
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecordLive));
            this.buttonRecord = new System.Windows.Forms.Button();
            this.buttonPause = new System.Windows.Forms.Button();
            this.buttonMaster = new System.Windows.Forms.Button();
            this.volumeMeterL = new NAudio.Gui.VolumeMeter();
            this.buttonNewTrack = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.labelSessionPath = new System.Windows.Forms.Label();
            this.labelSessionDate = new System.Windows.Forms.Label();
            this.labelSessionName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listTracks = new System.Windows.Forms.ListView();
            this.colSeq = new System.Windows.Forms.ColumnHeader();
            this.columnLen = new System.Windows.Forms.ColumnHeader();
            this.columnTrackName = new System.Windows.Forms.ColumnHeader();
            this.columnFile = new System.Windows.Forms.ColumnHeader();
            this.contextMenuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changeTrackNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ddlDevices = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.volumeMeterR = new NAudio.Gui.VolumeMeter();
            this.wavePainter = new NAudio.Gui.WaveformPainter();
            this.contextMenuList.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonRecord
            // 
            this.buttonRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRecord.Image = ((System.Drawing.Image)(resources.GetObject("buttonRecord.Image")));
            this.buttonRecord.Location = new System.Drawing.Point(10, 408);
            this.buttonRecord.Name = "buttonRecord";
            this.buttonRecord.Size = new System.Drawing.Size(112, 42);
            this.buttonRecord.TabIndex = 0;
            this.buttonRecord.Text = "Start Recording";
            this.buttonRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRecord.UseVisualStyleBackColor = true;
            this.buttonRecord.Click += new System.EventHandler(this.buttonRecord_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPause.Enabled = false;
            this.buttonPause.Image = ((System.Drawing.Image)(resources.GetObject("buttonPause.Image")));
            this.buttonPause.Location = new System.Drawing.Point(128, 408);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(114, 42);
            this.buttonPause.TabIndex = 1;
            this.buttonPause.Text = "Pause";
            this.buttonPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonPause.UseVisualStyleBackColor = true;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonMaster
            // 
            this.buttonMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMaster.Enabled = false;
            this.buttonMaster.Image = ((System.Drawing.Image)(resources.GetObject("buttonMaster.Image")));
            this.buttonMaster.Location = new System.Drawing.Point(528, 408);
            this.buttonMaster.Name = "buttonMaster";
            this.buttonMaster.Size = new System.Drawing.Size(144, 42);
            this.buttonMaster.TabIndex = 2;
            this.buttonMaster.Text = "Finish Recording";
            this.buttonMaster.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonMaster.UseVisualStyleBackColor = true;
            this.buttonMaster.Click += new System.EventHandler(this.buttonMaster_Click);
            // 
            // volumeMeterL
            // 
            this.volumeMeterL.Amplitude = 0F;
            this.volumeMeterL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.volumeMeterL.BackColor = System.Drawing.Color.Black;
            this.volumeMeterL.ForeColor = System.Drawing.Color.LimeGreen;
            this.volumeMeterL.Location = new System.Drawing.Point(583, 76);
            this.volumeMeterL.MaxDb = 3;
            this.volumeMeterL.MinDb = -60;
            this.volumeMeterL.Name = "volumeMeterL";
            this.volumeMeterL.Size = new System.Drawing.Size(42, 246);
            this.volumeMeterL.TabIndex = 3;
            this.volumeMeterL.Text = "volumeMeter1";
            // 
            // buttonNewTrack
            // 
            this.buttonNewTrack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNewTrack.Enabled = false;
            this.buttonNewTrack.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewTrack.Image")));
            this.buttonNewTrack.Location = new System.Drawing.Point(248, 408);
            this.buttonNewTrack.Name = "buttonNewTrack";
            this.buttonNewTrack.Size = new System.Drawing.Size(156, 42);
            this.buttonNewTrack.TabIndex = 6;
            this.buttonNewTrack.Text = "Start New Track";
            this.buttonNewTrack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonNewTrack.UseVisualStyleBackColor = true;
            this.buttonNewTrack.Click += new System.EventHandler(this.buttonNewTrack_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Session Path:";
            // 
            // labelSessionPath
            // 
            this.labelSessionPath.AutoSize = true;
            this.labelSessionPath.Location = new System.Drawing.Point(95, 32);
            this.labelSessionPath.Name = "labelSessionPath";
            this.labelSessionPath.Size = new System.Drawing.Size(13, 13);
            this.labelSessionPath.TabIndex = 16;
            this.labelSessionPath.Text = "()";
            // 
            // labelSessionDate
            // 
            this.labelSessionDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSessionDate.AutoSize = true;
            this.labelSessionDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSessionDate.Location = new System.Drawing.Point(583, 9);
            this.labelSessionDate.Name = "labelSessionDate";
            this.labelSessionDate.Size = new System.Drawing.Size(91, 13);
            this.labelSessionDate.TabIndex = 15;
            this.labelSessionDate.Text = "Session Name:";
            // 
            // labelSessionName
            // 
            this.labelSessionName.AutoSize = true;
            this.labelSessionName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSessionName.Location = new System.Drawing.Point(96, 9);
            this.labelSessionName.Name = "labelSessionName";
            this.labelSessionName.Size = new System.Drawing.Size(91, 13);
            this.labelSessionName.TabIndex = 14;
            this.labelSessionName.Text = "Session Name:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Session Tracks:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(499, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Session Date:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Session Name:";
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
            this.listTracks.ContextMenuStrip = this.contextMenuList;
            this.listTracks.FullRowSelect = true;
            this.listTracks.Location = new System.Drawing.Point(12, 76);
            this.listTracks.Name = "listTracks";
            this.listTracks.Size = new System.Drawing.Size(565, 246);
            this.listTracks.TabIndex = 10;
            this.listTracks.UseCompatibleStateImageBehavior = false;
            this.listTracks.View = System.Windows.Forms.View.Details;
            this.listTracks.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listTracks_BeforeLabelEdit);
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
            this.columnLen.Width = 78;
            // 
            // columnTrackName
            // 
            this.columnTrackName.Text = "Track Name";
            this.columnTrackName.Width = 404;
            // 
            // columnFile
            // 
            this.columnFile.Text = "Filename";
            this.columnFile.Width = 0;
            // 
            // contextMenuList
            // 
            this.contextMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeTrackNameToolStripMenuItem});
            this.contextMenuList.Name = "contextMenuList";
            this.contextMenuList.Size = new System.Drawing.Size(192, 26);
            // 
            // changeTrackNameToolStripMenuItem
            // 
            this.changeTrackNameToolStripMenuItem.Name = "changeTrackNameToolStripMenuItem";
            this.changeTrackNameToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.changeTrackNameToolStripMenuItem.Text = "Change Track Name...";
            this.changeTrackNameToolStripMenuItem.Click += new System.EventHandler(this.changeTrackNameToolStripMenuItem_Click);
            // 
            // ddlDevices
            // 
            this.ddlDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlDevices.FormattingEnabled = true;
            this.ddlDevices.Location = new System.Drawing.Point(450, 51);
            this.ddlDevices.Name = "ddlDevices";
            this.ddlDevices.Size = new System.Drawing.Size(222, 21);
            this.ddlDevices.TabIndex = 18;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(312, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Capture / Audio In Device:";
            // 
            // volumeMeterR
            // 
            this.volumeMeterR.Amplitude = 0F;
            this.volumeMeterR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.volumeMeterR.BackColor = System.Drawing.Color.Black;
            this.volumeMeterR.ForeColor = System.Drawing.Color.LimeGreen;
            this.volumeMeterR.Location = new System.Drawing.Point(631, 76);
            this.volumeMeterR.MaxDb = 3;
            this.volumeMeterR.MinDb = -60;
            this.volumeMeterR.Name = "volumeMeterR";
            this.volumeMeterR.Size = new System.Drawing.Size(41, 246);
            this.volumeMeterR.TabIndex = 20;
            this.volumeMeterR.Text = "volumeMeter1";
            this.volumeMeterR.Click += new System.EventHandler(this.volumeMeterR_Click);
            // 
            // wavePainter
            // 
            this.wavePainter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wavePainter.BackColor = System.Drawing.Color.Black;
            this.wavePainter.ForeColor = System.Drawing.Color.LimeGreen;
            this.wavePainter.Location = new System.Drawing.Point(12, 328);
            this.wavePainter.Name = "wavePainter";
            this.wavePainter.Size = new System.Drawing.Size(660, 74);
            this.wavePainter.TabIndex = 5;
            this.wavePainter.Text = "waveformPainter1";
            // 
            // frmRecordLive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 462);
            this.Controls.Add(this.volumeMeterR);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ddlDevices);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelSessionPath);
            this.Controls.Add(this.labelSessionDate);
            this.Controls.Add(this.labelSessionName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listTracks);
            this.Controls.Add(this.wavePainter);
            this.Controls.Add(this.buttonNewTrack);
            this.Controls.Add(this.volumeMeterL);
            this.Controls.Add(this.buttonMaster);
            this.Controls.Add(this.buttonRecord);
            this.Controls.Add(this.buttonPause);
            this.MinimumSize = new System.Drawing.Size(700, 500);
            this.Name = "frmRecordLive";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Record Live Audio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRecordLive_FormClosing);
            this.Load += new System.EventHandler(this.frmRecordLive_Load);
            this.Shown += new System.EventHandler(this.frmRecordLive_Shown);
            this.contextMenuList.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonRecord;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.Button buttonMaster;
        private NAudio.Gui.VolumeMeter volumeMeterL;
        private NAudio.Gui.WaveformPainter wavePainter;
        private System.Windows.Forms.Button buttonNewTrack;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelSessionPath;
        private System.Windows.Forms.Label labelSessionDate;
        private System.Windows.Forms.Label labelSessionName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listTracks;
        private System.Windows.Forms.ColumnHeader colSeq;
        private System.Windows.Forms.ColumnHeader columnLen;
        private System.Windows.Forms.ColumnHeader columnFile;
        private System.Windows.Forms.ComboBox ddlDevices;
        private System.Windows.Forms.Label label5;
        private NAudio.Gui.VolumeMeter volumeMeterR;
        private System.Windows.Forms.ColumnHeader columnTrackName;
        private System.Windows.Forms.ContextMenuStrip contextMenuList;
        private System.Windows.Forms.ToolStripMenuItem changeTrackNameToolStripMenuItem;
    }
}
