/*
 * A fixed dialog naming the component and its assembly version, which is set once
 * InitializeComponent has created the labels; OK, also taken by Enter, returns DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace Galrivia.Plan.Design
{
	/// <summary>
	/// The component's name and assembly version, shown by VersionEditor.
	/// </summary>
	public class About : Form
	{
		private Label labelName;
		private Label labelVersion;
		private Button buttonOK;

		public About()
		{
			InitializeComponent();

			labelVersion.Text = typeof(About).Assembly.GetName().Version.ToString();
		}

		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(12, 12);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(200, 17);
			this.labelName.Text = "Plan component";
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(12, 35);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(200, 17);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(137, 62);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			// 
			// About
			// 
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(224, 97);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
