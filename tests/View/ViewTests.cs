/*
 * Drives a viewer, its selection tool and the thumbnail panel through their public members and
 * checks what comes out: fit and zoom modes with their scroll bars, a crop selection dragged under
 * a 3:2 constraint, and thumbnails painted in the background. The nested MouseViewer makes the
 * protected mouse handlers callable, so a test can play a press, drags and a release. The
 * thumbnail test cannot check straight away. It pumps messages, takes a snapshot of the panel and
 * counts red pixels at the expected thumbnail centres until all are red or time runs out.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.View
{
	/// <summary>
	/// The photo viewer, its crop selection tool and the thumbnail panel.
	/// </summary>
	public class ViewTests
	{
		/// <summary>
		/// A viewer whose mouse handlers the test can call, as the window would.
		/// </summary>
		private class MouseViewer : PhotoFinaleCore.Viewer
		{
			/// <summary>
			/// Press and release carry a click count of 1 and a move carries 0, all with the left
			/// button and no wheel delta.
			/// </summary>
			public void Press(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
			public void Drag(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
			public void Release(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
		}

		private static LowLib.PhotoImage Image(int width, int height)
		{
			return new LowLib.PhotoImage(width, height);
		}

		/// <summary>
		/// Returns the first child whose exact type matches, or null; a subclass of the scroll bar
		/// type would not match.
		/// </summary>
		private static ScrollBar Bar(Control viewer, Type type)
		{
			foreach (Control c in viewer.Controls)
				if (c.GetType() == type)
					return (ScrollBar)c;
			return null;
		}

		[Fact]
		public void ZoomingPastTheViewerShowsScrollBarsAndFitHidesThem()
		{
			PhotoFinaleCore.Viewer viewer = new PhotoFinaleCore.Viewer();
			viewer.Size = new Size(300, 200);
			viewer.ZoomMode = ViewerZoomMode.Fit;
			viewer.LoadImage(Image(600, 400));
			// Fit puts 600 by 400 into 300 by 200, so the zoom is 0.5 on both axes; the check
			// compares to two decimal places.
			Assert.Equal(0.5f, viewer.Zoom, 2);
			Assert.False(Bar(viewer, typeof(HScrollBar)).Enabled);
			Assert.False(Bar(viewer, typeof(VScrollBar)).Enabled);

			viewer.ZoomMode = ViewerZoomMode.Zoom;
			viewer.Zoom = 2f;
			ScrollBar h = Bar(viewer, typeof(HScrollBar));
			Assert.True(h.Enabled);
			Assert.True(Bar(viewer, typeof(VScrollBar)).Enabled);
			// At zoom 2 the 600 pixel wide image spans 1200 pixels, the value expected as the
			// horizontal bar's Maximum.
			Assert.Equal(1200, h.Maximum);
			viewer.Dispose();
		}

		[Fact]
		public void DraggingASelectionKeepsTheCropRatio()
		{
			MouseViewer viewer = new MouseViewer();
			viewer.Size = new Size(300, 200);
			viewer.ZoomMode = ViewerZoomMode.Fit;
			viewer.LoadImage(Image(600, 400));
			SelectionTool tool = new SelectionTool(viewer);
			tool.Constraint = new SizeF(3, 2);
			tool.Visible = true;
			tool.Enabled = true;
			viewer.UseTool(tool);

			// a press outside the default selection starts a new one
			viewer.Press(10, 10);
			// From (10,10) to (210,210) is 200 by 200 viewer pixels, or 400 by 400 image pixels at
			// zoom 0.5; holding 3:2 gives 400 by about 267, and the ranges allow two pixels of
			// rounding.
			viewer.Drag(110, 60);
			viewer.Drag(210, 210);
			viewer.Release(210, 210);

			Rectangle area = tool.SelectionArea;
			Assert.InRange(area.Width, 398, 402);
			Assert.InRange(area.Height, 264, 268);
			tool.Visible = false;
			viewer.StopUsingTool(tool);
			viewer.Dispose();
		}

		[Fact]
		public void ThumbPanelShowsTheFolderPhotos()
		{
			// The value is thrown away; the property is read only for what its getter does before
			// the panel is built.
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			global::BrinoVik.ControlSystem.DesignMode = false;	// as the program sets it before its forms
			string folder = Path.Combine(Path.GetTempPath(), "pf-thumbs-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// Each photo is solid red, so a drawn thumbnail shows as red pixels in a snapshot.
			foreach (string name in new string[] { "a.jpg", "b.jpg", "c.jpg" })
			{
				using (Bitmap bitmap = new Bitmap(160, 120))
				{
					using (Graphics g = Graphics.FromImage(bitmap))
						g.Clear(Color.Red);
					bitmap.Save(Path.Combine(folder, name), ImageFormat.Jpeg);
				}
			}

			ThumbPanel panel = new ThumbPanel();
			panel.BackColor = Color.LightYellow;
			panel.RedrawEnabled = true;
			panel.Size = new Size(500, 180);
			panel.ThumbSize = new Size(105, 105);
			panel.PhotoCollection = new PhotoFolder(folder);

			// Two rows fit: a and b fill the first column from the 6 pixel margin, c starts the
			// second, 105 + 6 pixels to the right; a row is 105 + 6 + 22 pixels of text high.
			Point[] thumbs = new Point[] { new Point(56, 36), new Point(56, 150), new Point(167, 36) };
			int red = 0;
			// Thumbnails appear later, so this tries up to 100 times, 100 ms apart, and stops
			// early once all three points are red.
			for (int wait = 0; wait < 100 && red < thumbs.Length; wait++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(100);
				using (Bitmap shot = new Bitmap(panel.Width, panel.Height))
				{
					panel.DrawToBitmap(shot, new Rectangle(0, 0, panel.Width, panel.Height));
					red = 0;
					foreach (Point p in thumbs)
					{
						Color c = shot.GetPixel(p.X, p.Y);
						// JPEG compression can shift pure red, so thresholds are used instead of
						// an exact colour.
						if (c.R > 200 && c.G < 70 && c.B < 70)
							red++;
					}
				}
			}
			// Background work stops and the panel is disposed before the assertion, so a failure
			// does not leave it running.
			panel.StopBackgroundOperations();
			panel.StopBackgroundDrawing();
			panel.Dispose();
			Assert.Equal(thumbs.Length, red);
		}
	}
}
