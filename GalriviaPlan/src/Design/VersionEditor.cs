/*
 * Design-time editor that shows the About dialog modally when a property is edited on a real
 * instance. Whatever value comes in, it always returns a text built from About's assembly version,
 * so that text replaces the edited value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Galrivia;
using Galrivia.Plan;

namespace Galrivia.Plan.Design
	{
	//--------------------------------------------
	internal class VersionEditor : UITypeEditor
		{
		//============================================================
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
			if (context != null && context.Instance != null)
				{
				return UITypeEditorEditStyle.Modal;
				}

			return base.GetEditStyle(context);
			}


		//============================================================
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
			if (context != null && context.Instance != null && provider != null)
				{
				IWindowsFormsEditorService anEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (anEditorService != null)
					{
					About anAbout = new About();

					anEditorService.ShowDialog(anAbout);
					}

				}
			return String.Format("{0} {1}", "Plan component", typeof(About).Assembly.GetName().Version);
			}


		}
	}
