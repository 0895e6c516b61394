/*
 * A fixed 600 by 400 dialog whose picture box gets a blank bitmap of its own size, read only after
 * InitializeComponent has sized the box; the form disposes that bitmap along with itself.
 */
namespace PlanDemoApplication
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Preview of a plan copied by "Save to image".
	/// </summary>
	public class Form2 : System.Windows.Forms.Form
	{
		public System.Windows.Forms.PictureBox pictureBox1;

		//-------------------------------------------
		public Form2()
		{
			InitializeComponent();

			// Form1 draws into this bitmap before it shows the dialog.
			pictureBox1.Image = new Bitmap(pictureBox1.Width, pictureBox1.Height);
		}
		//-------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Only the explicit Dispose path frees the bitmap.
			if (disposing)
				pictureBox1.Image.Dispose();
			base.Dispose(disposing);
		}
		//-------------------------------------------
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(600, 400);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// Form2
			// 
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Form2";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
