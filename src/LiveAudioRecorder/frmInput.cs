/*
 * Prompts for one line of text in a modal dialog. OK and Cancel close it through their
 * DialogResult, and Enter and Esc map to them.
 */
using System;
using System.Windows.Forms;

namespace LiveAudioRecorder
{
    /// <summary>
    /// Asks for one line of text: Instructions is the prompt and Value the text typed.
    /// </summary>
    public class frmInput : Form
    {
        private System.Windows.Forms.Label labelInstructions;
        private System.Windows.Forms.TextBox textValue;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        public frmInput()
        {
            InitializeComponent();
        }

        public string Instructions { get { return labelInstructions.Text; } set { labelInstructions.Text = value; } }
        /// <summary>
        /// Reads the text box directly, so after ShowDialog returns it still holds what was typed.
        /// </summary>
        public string Value { get { return textValue.Text; } set { textValue.Text = value; } }

        private void InitializeComponent()
        {
            this.labelInstructions = new System.Windows.Forms.Label();
            this.textValue = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInstructions
            // 
            this.labelInstructions.AutoSize = true;
            this.labelInstructions.Location = new System.Drawing.Point(12, 12);
            this.labelInstructions.Name = "labelInstructions";
            // 
            // textValue
            // 
            this.textValue.Location = new System.Drawing.Point(12, 32);
            this.textValue.Name = "textValue";
            this.textValue.Size = new System.Drawing.Size(360, 20);
            this.textValue.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(216, 64);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 25);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 64);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 101);
            this.Controls.Add(this.labelInstructions);
            this.Controls.Add(this.textValue);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInput";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
