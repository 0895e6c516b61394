namespace PlanDemoApplication
{
	using System;
	using System.Windows.Forms;

	static class Program
	{
		/// <summary>
		/// The demo's start.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}
	}
}
