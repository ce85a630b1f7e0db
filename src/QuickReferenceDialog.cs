/*
 * Shows a fixed picture from the form's resources, with a checkbox tied to the public
 * ShowQuickReference field. The caller can set the field before showing the dialog. Load copies it
 * into the checkbox, and each checkbox change copies it back. Close is both the accept and cancel
 * button and always returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PictureItPostageDesigner
{
	/// <summary>
	/// This dialog box shows a quick reference image showing the main features of 
	/// this editor at a glance.
	/// </summary>
	public class QuickReferenceDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read this property to determine whether to show this dialog.
		/// </summary>
		public bool ShowQuickReference;

		private System.Windows.Forms.PictureBox pictQuickReference;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.CheckBox chkShowQuickReference;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public QuickReferenceDialog()
		{
			InitializeComponent();

			// Set after InitializeComponent, so the default is true unless the caller changes the
			// field before showing the dialog.
			ShowQuickReference = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickReferenceDialog));
      this.pictQuickReference = new System.Windows.Forms.PictureBox();
      this.btnClose = new System.Windows.Forms.Button();
      this.chkShowQuickReference = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.pictQuickReference)).BeginInit();
      this.SuspendLayout();
      // 
      // pictQuickReference
      // 
      this.pictQuickReference.BackColor = System.Drawing.Color.White;
      this.pictQuickReference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.pictQuickReference.Dock = System.Windows.Forms.DockStyle.Top;
      this.pictQuickReference.Image = ((System.Drawing.Image)(resources.GetObject("pictQuickReference.Image")));
      this.pictQuickReference.Location = new System.Drawing.Point(0, 0);
      this.pictQuickReference.Name = "pictQuickReference";
      this.pictQuickReference.Size = new System.Drawing.Size(652, 534);
      this.pictQuickReference.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pictQuickReference.TabIndex = 0;
      this.pictQuickReference.TabStop = false;
      // 
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnClose.Location = new System.Drawing.Point(565, 542);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(80, 24);
      this.btnClose.TabIndex = 1;
      this.btnClose.Text = "Close";
      // 
      // chkShowQuickReference
      // 
      this.chkShowQuickReference.Location = new System.Drawing.Point(8, 542);
      this.chkShowQuickReference.Name = "chkShowQuickReference";
      this.chkShowQuickReference.Size = new System.Drawing.Size(384, 24);
      this.chkShowQuickReference.TabIndex = 0;
      this.chkShowQuickReference.Text = "Show this quick reference every time I choose an image.";
      this.chkShowQuickReference.CheckedChanged += new System.EventHandler(this.chkShowQuickReference_CheckedChanged);
      // 
      // QuickReferenceDialog
      // 
      this.AcceptButton = this.btnClose;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.SystemColors.Control;
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(652, 573);
      this.Controls.Add(this.chkShowQuickReference);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.pictQuickReference);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "QuickReferenceDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "PictureItPostage Designer Quick Reference";
      this.Load += new System.EventHandler(this.QuickReferenceDialog_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictQuickReference)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    private void QuickReferenceDialog_Load(object sender, System.EventArgs e)
		{
			// Setting Checked here raises CheckedChanged, which writes the same value back to the
			// field.
			chkShowQuickReference.Checked = ShowQuickReference;
		}

		private void chkShowQuickReference_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the field matching the checkbox, so the caller can read the user's choice
			// after the dialog closes.
			ShowQuickReference = chkShowQuickReference.Checked;
		}
	}
}
