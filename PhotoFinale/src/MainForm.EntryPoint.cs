using System;
using System.Windows.Forms;
using PhotoFinaleCore;


namespace PhotoFinale
{
	public partial class MainForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
#region Private Members
		private void SetViewerDimensions() 
		{
			// The viewer's left offset doubles as the spacing unit for the whole layout; moving
			// the viewer in the designer changes every gap below.
			int viewerSpace = viewer.Left;
			int viewerTop = viewer.Top;

			viewer.Width  = viewerPanel.Width - ( 2 * viewerSpace );
			viewer.Height = viewerPanel.Height - viewerTop - viewerTextPanel.Height;

			zoom1to1.Top = ( viewerTextPanel.Height - zoom1to1.Height ) / 2;
			zoomFit.Top = zoom1to1.Top;
			zoomOut.Top = zoom1to1.Top;
			zoomIn.Top = zoom1to1.Top;

			// Buttons are placed right to left, each relative to the one just placed, so this
			// order must be kept.
			zoom1to1.Left = viewerTextPanel.Right - zoom1to1.Width - ( viewerSpace * 3 );
			zoomFit.Left = zoom1to1.Left - zoomFit.Width - viewerSpace;
			zoomOut.Left = zoomFit.Left - zoomOut.Width - viewerSpace;
			zoomIn.Left = zoomOut.Left - zoomIn.Width - viewerSpace;
			zoomLabel.Left = zoomIn.Left - zoomLabel.Width - viewerSpace;
			// Caption takes whatever width remains left of the zoom label.
			viewerText.Width = zoomLabel.Left - LargeTrackBar - ( viewerSpace * 2 );

			viewer.Refresh();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

#endregion //Private Members

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The program is running, not the form designer: the controls' run-time code is on.
			BrinoVik.ControlSystem.DesignMode = false;
			MainForm mainForm = new MainForm();
			
			// The constructor can set Cancel when setup is abandoned; then the window never opens.
			if( mainForm.DialogResult != DialogResult.Cancel )
			{
				Application.Run(mainForm);
			}
		}
	}
}
