/*
 * Panel that skips background erasing unless ControlSystem.DesignMode is set, and then only fills
 * BackColor.
 */
using System.Windows.Forms;

namespace BrinoVik
{
	public class DrawingPanel : System.Windows.Forms.Panel
	{
		public DrawingPanel()
		{
		}

		// Prevent Erasing of Background

		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pe)
		{		
			if (ControlSystem.DesignMode)
				pe.Graphics.Clear(this.BackColor);
		}

	}
}
