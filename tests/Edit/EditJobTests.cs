/*
 * Runs the main window's editing jobs end to end. Each test writes a small photo with a Brick
 * ground and Speck marks and shows it in a fresh EditWindow. It then starts a job through the name
 * of its event handler and checks the viewer's pixels or size, the undo stack in CommandStack and,
 * where it matters, the file on disk. An Answer delegate answers each dialog a job opens, setting
 * its controls and pressing its buttons, and the forms it saw are checked afterwards. Config
 * values and album folders a test changes are put back in finally blocks, so later tests in the
 * shared collection start from the same settings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using BrinoVik;
using PhotoFinaleCore;
using Xunit;

namespace PhotoFinale.Tests.Edit
{
	/// <summary>
	/// The editing jobs of the main window, each started through the handler its menu item, tool
	/// button or key runs, on a photo the test makes; what the user then sees in the viewer is
	/// checked. (The commands' own arithmetic is tested in tests/Image.)
	/// </summary>
	[Collection("PhotoSystem")]
	public class EditJobTests : IDisposable
	{
		/// <summary>
		/// Ground and mark colours of the written photos. Their roles show in the checks below:
		/// (4,4) and (20,15) read Brick, and (1,1) reads Speck.
		/// </summary>
		static readonly Color Brick = Color.FromArgb(180, 90, 60);
		static readonly Color Speck = Color.FromArgb(250, 250, 240);

		/// <summary>
		/// xUnit makes a new instance for each test, so each test has its own window and Dispose
		/// closes it afterwards. The PhotoSystem collection keeps these tests from running at the
		/// same time as others that share static state such as CommandStack and Overlay.
		/// </summary>
		private readonly EditWindow window = new EditWindow();

		public void Dispose()
		{
			window.Dispose();
		}

		/// <summary>
		/// Compares packed ARGB values because Color's own equality also compares the name and
		/// known-colour state, so Color.Magenta and an equal pixel read back would not be equal.
		/// </summary>
		static void Same(Color expected, Color actual)
		{
			Assert.Equal(expected.ToArgb(), actual.ToArgb());
		}

		/// <summary>
		/// Each row is a handler name and the command type that must end up on top of the undo
		/// stack after that handler runs.
		/// </summary>
		[Theory]
		[InlineData("smartFix_Click", typeof(AutoContrastCommand))]
		[InlineData("effectsMenu_BlackAndWhite_Click", typeof(GrayScaleCommand))]
		[InlineData("effectsMenu_Sepia_Click", typeof(SepiaCommand))]
		[InlineData("effectsMenu_SoftFocus_Click", typeof(SoftFocusCommand))]
		[InlineData("effectsMenu_Sharpen_Click", typeof(SharpenCommand))]
		[InlineData("effectsMenu_RemoveNoise_Click", typeof(RemoveNoiseCommand))]
		[InlineData("rotateLeft_Click", typeof(RotateLeftCommand))]
		[InlineData("rotateRight_Click", typeof(RotateRightCommand))]
		[InlineData("photoMenu_mirror_Click", typeof(MirrorCommand))]
		[InlineData("photoMenu_flip_Click", typeof(FlipCommand))]
		public void EachEditItemPutsItsOwnCommandsResultInTheViewer(string handler, Type command)
		{
			// not a JPEG, so the turns are made in memory too
			window.Show(window.WritePhoto("photo.png", 8, 6, Brick, Speck));
			PhotoFinaleCore.Viewer viewer = window.Viewer;
			// Taken before the click so the edited image can be compared with it.
			Bitmap before = viewer.PhotoImage.GetImage();

			window.Click(handler);

			// A single click must add exactly one undo level, put its own command on top and mark
			// the photo as changed.
			Assert.Equal(1, CommandStack.UndoLevelsAvailable);
			Assert.IsType(command, CommandStack.UndoCommandInfo);
			Assert.True(CommandStack.Dirty);
			using (Bitmap after = viewer.PhotoImage.GetImage())
			{
				// Sizes are compared first because a turn makes the 8 by 6 photo 6 by 8. Reading
				// before at y = 6 or 7 would be out of its range, so a size change alone counts
				// and skips the pixel loop.
				bool changed = after.Size != before.Size;
				for (int y = 0; !changed && y < after.Height; y++)
					for (int x = 0; !changed && x < after.Width; x++)
						changed = after.GetPixel(x, y) != before.GetPixel(x, y);
				Assert.True(changed);
			}
			before.Dispose();
		}

		[Fact]
		public void AfterAnEditAJpegIsTurnedInMemoryAndItsFileIsLeftAlone()
		{
			// The file's bytes are read before Show, so the final check proves that neither
			// showing, editing nor turning the photo wrote to it.
			string path = window.WritePhoto("wide.jpg", 48, 32, Brick, Speck);
			byte[] file = File.ReadAllBytes(path);
			window.Show(path);
			// The sepia edit comes first, and that edit is what makes the later turn of this JPEG
			// happen in memory.
			window.Click("effectsMenu_Sepia_Click");

			window.Click("rotateRight_Click");

			// A right turn of 48 by 32 gives 32 by 48.
			Assert.Equal(new Size(32, 48), window.Viewer.ImageSize);
			Assert.IsType<RotateRightCommand>(CommandStack.UndoCommandInfo);
			Assert.Equal(file, File.ReadAllBytes(path));
		}

		[Fact]
		public void UndoAndRedoFromTheEditMenuGiveThePreviousAndTheNextPhoto()
		{
			window.Show(window.WritePhoto("photo.png", 8, 6, Brick, Speck));
			window.Click("effectsMenu_Sepia_Click");
			// The sepia colour at (4,4) is kept so the redo can be checked against it.
			Color sepia = window.Pixel(4, 4);
			Assert.NotEqual(Brick.ToArgb(), sepia.ToArgb());

			window.Click("menuEditUndo_Click");
			Same(Brick, window.Pixel(4, 4));
			Same(Speck, window.Pixel(1, 1));
			// After one undo, exactly one step is left to redo.
			Assert.Equal(1, CommandStack.RedoLevelsAvailable);

			window.Click("editMenu_Redo_Click");
			Same(sepia, window.Pixel(4, 4));
			// The redo uses up the only redo step.
			Assert.Equal(0, CommandStack.RedoLevelsAvailable);

			// a new edit after an undo leaves nothing to redo
			window.Click("menuEditUndo_Click");
			window.Click("effectsMenu_BlackAndWhite_Click");
			Assert.Equal(0, CommandStack.RedoLevelsAvailable);
		}

		[Fact]
		public void CropWithACustomSizeCutsThePhotoToThatShape()
		{
			// larger than the viewer, so the photo is fitted and the selection lies inside it
			window.Show(window.WritePhoto("photo.png", 1200, 900, Brick, Speck));
			// Enters crop mode with its list of sizes.
			window.Click("cropButton_Click");
			DataListView sizes = window.Field<DataListView>("cropSizeList");

			// "Custom size..." asks for the print size in the CropSize dialog
			using (Answer answer = new Answer(delegate(Form f)
			{
				EditWindow.Get<NumericUpDown>(f, "cropWidth").Value = 2;
				EditWindow.Get<NumericUpDown>(f, "cropHeight").Value = 1;
				EditWindow.Invoke(f, "ok_Click", f, EventArgs.Empty);
			}))
			{
				// The last entry of cropSizeList is "Custom size...". DoEvents lets its selection
				// handler run, and the CropSize dialog it opens is answered with 2 by 1 and OK.
				sizes.SelectedItems.Clear();
				sizes.Items[sizes.Items.Count - 1].Selected = true;
				Application.DoEvents();
				Assert.IsType<CropSize>(Assert.Single(answer.Forms));
			}
			// Read before cropApply, since applying the crop leaves crop mode.
			Rectangle selection = window.Field<SelectionTool>("selectionTool").SelectionArea;
			window.Click("cropApply_Click");

			Size size = window.Viewer.ImageSize;
			// The crop must take exactly the selected rectangle in image pixels.
			Assert.Equal(selection.Size, size);
			// A 2 by 1 shape allows 2 pixels of rounding either way. For example, a height of 500
			// allows widths from 998 to 1002.
			Assert.InRange(size.Width, 2 * size.Height - 2, 2 * size.Height + 2);
			Assert.True(size.Width < 1200 && size.Height < 900);
			Assert.Equal(ToolMode.None, window.Field<ToolMode>("toolMode"));

			window.Click("menuEditUndo_Click");
			// The crop is one undoable step, and undoing it gives back the full 1200 by 900.
			Assert.Equal(new Size(1200, 900), window.Viewer.ImageSize);
		}

		[Fact]
		public void RedEyeBrushDarkensTheRedUnderTheStrokeAtTheSlidersDarknessAndDoneLeavesTheMode()
		{
			Color red = Color.FromArgb(200, 40, 40);
			// Both colours are red, so the whole photo is red and any pixel away from the stroke,
			// such as (0,0), must stay red.
			window.Show(window.WritePhoto("eyes.png", 60, 40, red, red));
			window.Click("fixredeyeButton_Click");
			Assert.Equal(ToolMode.RedEye, window.Field<ToolMode>("toolMode"));
			TrackBar darkness = window.Field<TrackBar>("redeyeDarkeningSlider");
			// Setting Value in code does not raise Scroll, so the Scroll handler is called by hand
			// to pass the new darkness on.
			darkness.Value = darkness.Maximum;
			window.Call("redeyeDarkeningSlider_Scroll", darkness, EventArgs.Empty);

			PhotoFinaleCore.Viewer viewer = window.Viewer;
			BrushTool brush = window.Field<BrushTool>("brushTool");
			// The stroke is a single press and release at the centre of the viewer, in control
			// coordinates.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, viewer.Width / 2, viewer.Height / 2, 0);
			brush.MouseDown(e, Keys.None);
			brush.MouseUp(e, Keys.None);

			// GetImagePoint maps that control point to the photo pixel under it at the current
			// zoom.
			Point p = viewer.GetImagePoint(new PointF(e.X, e.Y), viewer.Zoom);
			// red set to the mean of green and blue, all darkened by 10 steps of 6%
			Same(Color.FromArgb(16, 16, 16), window.Pixel(p.X, p.Y));
			Same(red, window.Pixel(0, 0));

			window.Click("redEyeDone_Click");
			Assert.Equal(ToolMode.None, window.Field<ToolMode>("toolMode"));
			// Done ends the mode and clears brushTool.
			Assert.Null(window.Field<BrushTool>("brushTool"));

			window.Click("menuEditUndo_Click");
			// The whole stroke is undone as one command.
			Same(red, window.Pixel(p.X, p.Y));
		}

		[Fact]
		public void LightAndColorPreviewsTheSliderAndOkAppliesIt()
		{
			window.Show(window.WritePhoto("photo.png", 40, 30, Brick, Speck));
			// Set inside the answer, because the dialog's preview and original images can only be
			// read while it is open.
			bool previewFollowed = false;

			using (Answer answer = new Answer(delegate(Form f)
			{
				EditWindow.Get<TrackBar>(f, "brightness").Value = 40;
				// (20,15) is the centre of the 40 by 30 photo. The preview's red must rise above
				// the original's before OK is pressed.
				using (Bitmap preview = (Bitmap)EditWindow.Get<AxPOLYIMAGE2Lib.AxImageBox2>(f, "preview").GetDIB())
				using (Bitmap original = (Bitmap)EditWindow.Get<AxPOLYIMAGE2Lib.AxImageBox2>(f, "original").GetDIB())
					previewFollowed = preview.GetPixel(20, 15).R > original.GetPixel(20, 15).R;
				EditWindow.Invoke(f, "ok_Click", f, EventArgs.Empty);
			}))
			{
				window.Click("photoMenu_LightColor_Click");
				Assert.IsType<LightColor>(Assert.Single(answer.Forms));
			}

			Assert.True(previewFollowed);
			Assert.IsType<AdjustColorCommand>(CommandStack.UndoCommandInfo);
			Color after = window.Pixel(20, 15);
			// A brighter photo must raise all three channels above Brick.
			Assert.True(after.R > Brick.R && after.G > Brick.G && after.B > Brick.B);
		}

		[Fact]
		public void ResizeByPercentageGivesThePhotoTheNewSize()
		{
			window.Show(window.WritePhoto("photo.png", 80, 60, Brick, Speck));

			using (Answer answer = new Answer(delegate(Form f)
			{
				// 50 percent of 80 by 60 gives 40 by 30.
				EditWindow.Get<RadioButton>(f, "radioPercent").Checked = true;
				EditWindow.Get<NumericUpDown>(f, "percent").Value = 50;
				EditWindow.Invoke(f, "OK_Click", f, EventArgs.Empty);
			}))
			{
				window.Click("photoMenu_Resize_Click");
				Assert.IsType<ResizeForm>(Assert.Single(answer.Forms));
			}

			Assert.Equal(new Size(40, 30), window.Viewer.ImageSize);
			Assert.IsType<ResizeCommand>(CommandStack.UndoCommandInfo);
		}

		/// <summary>
		/// Writes a 100 by 100 frame with 32-bit ARGB pixels, so the clear middle keeps its
		/// transparency.
		/// </summary>
		private string WriteFrame()
		{
			// a magenta border round a clear middle
			string path = Path.Combine(window.Dir, "frame.png");
			using (Bitmap frame = new Bitmap(100, 100, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(frame))
				{
					g.Clear(Color.Magenta);
					// Clear fills only the clip. After this, pixels 20 to 79 on both axes are
					// transparent and a 20-pixel magenta border remains.
					g.SetClip(new Rectangle(20, 20, 60, 60));
					g.Clear(Color.Transparent);
				}
				// PNG keeps the alpha channel that the overlay needs.
				frame.Save(path, ImageFormat.Png);
			}
			return path;
		}

		[Fact]
		public void F10PutsTheChosenFrameOverThePhotoAndUndoTakesItOff()
		{
			window.Show(window.WritePhoto("photo.png", 40, 30, Brick, Speck));
			string frame = WriteFrame();

			// F10 goes through the form's key handler with the form as sender, and the answer
			// picks the frame file in the dialog it opens.
			using (new Answer(delegate(Form f) { Answer.ChooseFile(f, frame); }))
				window.Call("MainForm_KeyDown", window.Form, new KeyEventArgs(Keys.F10));

			Assert.NotNull(Overlay.Image);
			// (5,5) lies in the 20-pixel magenta border.
			Assert.Equal(Color.Magenta.ToArgb(), Overlay.Image.GetPixel(5, 5).ToArgb());
			// the photo itself is not changed by a frame
			Same(Brick, window.Pixel(20, 15));
			Assert.IsType<OverlayCommand>(CommandStack.UndoCommandInfo);

			window.Click("menuEditUndo_Click");
			Assert.Null(Overlay.Image);
		}

		[Fact]
		public void F10InPrintModeFramesTheWorkingPhotoOnThePrintPage()
		{
			// A grey photo, so any magenta on the page can only come from the frame.
			window.Show(window.WritePhoto("photo.jpg", 60, 40, Color.Gray, Color.Gray));
			// Switches the window into print mode before the frame is chosen.
			window.Call("Print");
			Assert.Equal(ToolMode.Print, window.Field<ToolMode>("toolMode"));
			string frame = WriteFrame();

			using (new Answer(delegate(Form f) { Answer.ChooseFile(f, frame); }))
				window.Call("MainForm_KeyDown", window.Form, new KeyEventArgs(Keys.F10));

			// the page as the preview draws it
			PrintJob job = window.Field<PrintPreview>("printPreview").PrintJob;
			int magenta = 0;
			// Draws the first page into a 425 by 550 bitmap and samples every second pixel both
			// ways. That is 213 by 275 samples, of which more than 100 must be magenta. The loose
			// thresholds allow for blended edges.
			using (Bitmap page = new Bitmap(425, 550))
			{
				using (Graphics g = Graphics.FromImage(page))
					job.RenderPage(job.GetPage(0), g, new Rectangle(0, 0, page.Width, page.Height), new SizeF(0.25f, 0.25f), false);
				for (int y = 0; y < page.Height; y += 2)
					for (int x = 0; x < page.Width; x += 2)
					{
						Color c = page.GetPixel(x, y);
						if (c.R > 200 && c.G < 60 && c.B > 200) magenta++;
					}
			}
			Assert.True(magenta > 100);
		}

		[Fact]
		public void AnEditTheEditionLacksOffersTheUpgradeAndLeavesThePhoto()
		{
			window.Show(window.WritePhoto("photo.png", 8, 6, Brick, Speck));
			// The edition is switched to "Viewer" only for this click and restored in finally, so
			// a failing assertion cannot leave later tests in that edition.
			object package = Config.GetValue("Package");
			Config.SetValue("Package", "Viewer");
			try
			{
				// Cancel turns down the upgrade offer, so the job must not run.
				using (Answer answer = new Answer(delegate(Form f) { f.DialogResult = DialogResult.Cancel; }))
				{
					window.Click("effectsMenu_Sepia_Click");
					Assert.IsType<UpgradeNotify>(Assert.Single(answer.Forms));
				}
			}
			finally
			{
				Config.SetValue("Package", package);
			}
			Same(Brick, window.Pixel(4, 4));
			// A refused edit leaves no undo level.
			Assert.Equal(0, CommandStack.UndoLevelsAvailable);
		}

		[Fact]
		public void MovingOnAfterAnEditAsksOnceAndSaveWritesTheEditedPhoto()
		{
			string edited = window.WritePhoto("a.png", 8, 6, Brick, Speck);
			// The next photo has its colours swapped, so it cannot be mistaken for the edited one.
			string next = window.WritePhoto("b.png", 8, 6, Speck, Brick);
			window.Show(edited);
			window.Click("effectsMenu_BlackAndWhite_Click");
			// The black-and-white colour is kept to compare with the saved file later.
			Color grey = window.Pixel(4, 4);
			object follow = Config.GetValue("Switching Photo Folder Changes Viewer");
			Config.SetValue("Switching Photo Folder Changes Viewer", true);
			// Stays null unless the save added the folder, so finally only removes a folder that
			// was really added.
			PhotoFolder added = null;
			try
			{
				using (Answer answer = new Answer(delegate(Form f)
				{
					// The save prompt is answered with its Save button, and any other form with
					// OK.
					if (f is SaveImageConfirm)
						EditWindow.Invoke(f, "saveButton_Click", f, EventArgs.Empty);
					else
						f.DialogResult = DialogResult.OK;
				}))
				{
					// saving adds the photo's folder to the album, which rebuilds the folder list
					Assert.True(window.Form.SetViewerPhoto(new PhotoInfo(next), true, false));
					// Looked up inside the using, while the answer is still active.
					added = PhotoArchive.FindPhotoFolder(window.Dir);
					int prompts = 0;
					// Counts only the save prompts among the answered forms; moving on must ask
					// exactly once.
					foreach (Form f in answer.Forms)
						if (f is SaveImageConfirm) prompts++;
					Assert.Equal(1, prompts);
				}
			}
			finally
			{
				Config.SetValue("Switching Photo Folder Changes Viewer", follow);
				// Takes the folder added by the save back out of the album, so the album is as it
				// was before the test.
				if (added != null) PhotoArchive.RemovePhotoFolder(added);
			}

			Assert.NotNull(added);
			Assert.Equal("b", window.Field<PhotoInfo>("viewerPhotoInfo").Name);
			// The save cleared the changed flag.
			Assert.False(CommandStack.Dirty);
			// The saved file is read back after the viewer has moved on to b.
			using (Bitmap saved = new Bitmap(edited))
				Same(grey, saved.GetPixel(4, 4));
		}
	}
}
