/*
 * Runs a Worker on a BackgroundWorker while showing its progress messages and percentage. The
 * dialog hands the worker its BackgroundWorker, starts the job when it loads and closes itself
 * when the job ends: OK when the result has no error, Cancel otherwise, with the error code and
 * message copied from the result (or from the exception the job threw).
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PictureItPostageDesigner
{
	/// <summary>
	/// Modal dialog that shows the progress of a Worker.
	/// </summary>
	public class ProgressDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// The worker's result, set when the job ends.
		/// </summary>
		public WorkerResult WorkerResult;

		/// <summary>
		/// The error code when the dialog ends with Cancel, 0 otherwise.
		/// </summary>
		public int ErrorCode;

		/// <summary>
		/// The error message when the dialog ends with Cancel.
		/// </summary>
		public string ErrorMessage;

		private Worker _worker;

		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.ComponentModel.BackgroundWorker backgroundWorker;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ProgressDialog(Worker worker)
		{
			InitializeComponent();

			// Set here rather than in InitializeComponent: Mono shrinks the client area by a title
			// bar's height when ControlBox goes off before the form has a Text and a fixed border.
			ControlBox = false;

			ErrorCode = 0;
			ErrorMessage = String.Empty;

			_worker = worker;
			_worker.BackgroundWorker = backgroundWorker;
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
      this.lblMessage = new System.Windows.Forms.Label();
      this.progressBar = new System.Windows.Forms.ProgressBar();
      this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
      this.SuspendLayout();
      // 
      // lblMessage
      // 
      this.lblMessage.Location = new System.Drawing.Point(12, 12);
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(352, 20);
      this.lblMessage.TabIndex = 0;
      // 
      // progressBar
      // 
      this.progressBar.Location = new System.Drawing.Point(12, 40);
      this.progressBar.Name = "progressBar";
      this.progressBar.Size = new System.Drawing.Size(352, 20);
      this.progressBar.TabIndex = 1;
      // 
      // backgroundWorker
      // 
      this.backgroundWorker.WorkerReportsProgress = true;
      this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
      this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
      this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
      // 
      // ProgressDialog
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(376, 74);
      this.Controls.Add(this.progressBar);
      this.Controls.Add(this.lblMessage);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ProgressDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Please wait...";
      this.Load += new System.EventHandler(this.ProgressDialog_Load);
      this.ResumeLayout(false);
    }
    #endregion

		private void ProgressDialog_Load(object sender, System.EventArgs e)
		{
			backgroundWorker.RunWorkerAsync();
		}

		private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Runs off the UI thread; the worker reports through the same BackgroundWorker.
			e.Result = _worker.DoWork();
		}

		private void backgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			progressBar.Value = e.ProgressPercentage;
			lblMessage.Text = (string)e.UserState;
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				ErrorCode = (int)PictureItPostageDesigner.ErrorCode.InternalPictureItPostageDesignerError;
				ErrorMessage = e.Error.Message;
				DialogResult = DialogResult.Cancel;
			}
			else
			{
				WorkerResult = (WorkerResult)e.Result;

				if (WorkerResult.ErrorCode == PictureItPostageDesigner.ErrorCode.NoError)
				{
					DialogResult = DialogResult.OK;
				}
				else
				{
					ErrorCode = (int)WorkerResult.ErrorCode;
					ErrorMessage = WorkerResult.ErrorMessage;
					DialogResult = DialogResult.Cancel;
				}
			}
		}
	}
}
