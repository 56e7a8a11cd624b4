/*
 * Drives CameraDownloadDialog against devices built from folders of generated JPEGs under a
 * per-test temporary directory. Each test builds the devices it needs with Camera, Card or the
 * scanner list, opens the dialog with Dialog, which fills the private base-directory and subfolder
 * fields, and presses OK through Transfer while ModalAnswer answers any dialog that opens. The
 * assertions then check the folder chosen, the file names produced and which folders are left
 * behind. Config values changed for setup are restored afterwards.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PhotoFinaleCore;
using PhotoFinale.Tests.App;
using Xunit;

namespace PhotoFinale.Tests.Devices
{
	/// <summary>
	/// Downloading from a camera, scanner or memory card with CameraDownloadDialog: the new target
	/// folder under the base directory, the prefix numbering of camera photos, the removal of the
	/// folder when the user cancels, the scanner's pictures saved as bitmaps, and which card
	/// folders are copied.
	/// </summary>
	[Collection("PhotoSystem")]
	public class CameraTransferTests : IDisposable
	{
		/// <summary>
		/// A new Guid-named folder per instance; xUnit creates one instance per test, so each test
		/// has its own tree, which Dispose deletes.
		/// </summary>
		private readonly string dir;
		private readonly string baseDir;

		public CameraTransferTests()
		{
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			dir = Path.Combine(Path.GetTempPath(), "pf-devices-" + Guid.NewGuid().ToString("N"));
			baseDir = Path.Combine(dir, "Pictures");
			Directory.CreateDirectory(baseDir);
		}

		public void Dispose()
		{
			// Deletion errors are ignored so cleanup never fails a test.
			try { Directory.Delete(dir, true); } catch {}
		}

		private static void WriteJpeg(string path, int width, int height)
		{
			// Creates any missing parent folders, then saves a blank 24-bit image of the given
			// size as JPEG.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
				bitmap.Save(path, ImageFormat.Jpeg);
		}

		/// <summary>The camera stand-in on a folder of three photos, as LowLib lists it.</summary>
		private LowLib.PhotoDeviceInfo Camera()
		{
			string cameraDir = Path.Combine(dir, "camera");
			for (int i = 1; i <= 3; i++)
				WriteJpeg(Path.Combine(Path.Combine(cameraDir, "DCIM"), "IMG_000" + i + ".jpg"), 40, 30);
			// Camera Folder points at the new folder only while Register runs, then the old value
			// is restored. The device is then found by the id built from that folder's full path.
			object previous = Config.GetValue("Camera Folder");
			Config.SetValue("Camera Folder", cameraDir);
			Stubs.Camera.FolderCamera.Register();
			Config.SetValue("Camera Folder", previous);
			foreach (LowLib.PhotoDeviceInfo info in new LowLib.WiaDeviceManager().GetDevices())
			{
				if (info.Id == "folder-camera:" + Path.GetFullPath(cameraDir))
					return info;
			}
			throw new InvalidOperationException("The camera was not registered.");
		}

		/// <summary>A card reader on the folder card, as LowLib lists it.</summary>
		private static LowLib.PhotoDeviceInfo Card(string card)
		{
			// Built by hand: a FlashMemory device whose Id and Port are both the card folder, with
			// a Description that names the folder so the combo box can find it.
			LowLib.PhotoDeviceInfo device = new LowLib.PhotoDeviceInfo();
			device.Type = LowLib.PhotoDeviceType.FlashMemory;
			device.Name = "Card Reader";
			device.Description = "Card Reader (" + card + ")";
			device.Id = card;
			device.Port = card;
			return device;
		}

		/// <summary>The dialog for the devices, saving into baseDir/subDir.</summary>
		private CameraDownloadDialog Dialog(string subDir, params LowLib.PhotoDeviceInfo[] devices)
		{
			CameraDownloadDialog dlg = new CameraDownloadDialog(new ArrayList(devices), new TwainLib.Twain());
			// Sets the dialog's private fields by name, so the target folder is baseDir/subDir.
			AppEnvironment.Field<Label>(dlg, "baseDir").Text = baseDir;
			AppEnvironment.Field<TextBox>(dlg, "subDir").Text = subDir;
			return dlg;
		}

		/// <summary>OK, with every dialog it opens (the camera's picture list, messages) answered.</summary>
		private static void Transfer(CameraDownloadDialog dlg, DialogResult answer)
		{
			// ModalAnswer gives the answer to every modal dialog opened while the OK handler runs,
			// and disposing it ends that.
			using (new ModalAnswer(answer))
				AppEnvironment.Click(dlg, "ok_Click");
		}

		[Fact]
		public void CameraPhotosGoIntoANewFolderNumberedWithTheTransferPrefix()
		{
			// Because Trip already exists, the dialog is expected to create "Trip (2)" and name
			// the three photos with the prefix and a three-digit count starting at 001.
			Directory.CreateDirectory(Path.Combine(baseDir, "Trip"));
			CameraDownloadDialog dlg = Dialog("Trip", Camera());
			dlg.TransferPrefix = "Beach";

			Transfer(dlg, DialogResult.OK);

			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			Assert.Single(dlg.TargetFolders);
			string target = ((TargetFolder)dlg.TargetFolders[0]).Path;
			Assert.Equal(Path.Combine(baseDir, "Trip (2)"), target);
			string[] files = Directory.GetFiles(target);
			Array.Sort(files);
			Assert.Equal(new string[] { "Beach 001.jpg", "Beach 002.jpg", "Beach 003.jpg" }, Array.ConvertAll(files, Path.GetFileName));
			dlg.Dispose();
		}

		[Fact]
		public void CancellingTheCameraPictureListRemovesTheFolderMadeForIt()
		{
			string card = Path.Combine(dir, "card");
			WriteJpeg(Path.Combine(Path.Combine(card, "DCIM"), "DSC1.jpg"), 800, 600);
			LowLib.PhotoDeviceInfo camera = Camera();
			CameraDownloadDialog dlg = Dialog("Party", camera, Card(card));
			ComboBox devices = AppEnvironment.Field<ComboBox>(dlg, "cameraList");
			// The camera is selected by its Description text.
			devices.SelectedIndex = devices.FindStringExact(camera.Description);

			// Cancel answers the camera's picture list, after which neither the Party folder nor
			// any other subfolder may remain.
			Transfer(dlg, DialogResult.Cancel);

			Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
			Assert.False(Directory.Exists(Path.Combine(baseDir, "Party")));
			Assert.Empty(Directory.GetDirectories(baseDir));

			// then the card, in the same dialog: its photo is copied and kept
			devices.SelectedIndex = devices.FindStringExact(Card(card).Description);
			Transfer(dlg, DialogResult.OK);
			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			Assert.True(File.Exists(Path.Combine(Path.Combine(baseDir, "Party"), "DSC1.jpg")));
			dlg.Dispose();
		}

		[Fact]
		public void ScannerPicturesAreSavedAsNumberedBitmaps()
		{
			string scannerDir = Path.Combine(dir, "scanner");
			WriteJpeg(Path.Combine(scannerDir, "page1.jpg"), 40, 30);
			WriteJpeg(Path.Combine(scannerDir, "page2.jpg"), 30, 40);
			object previous = Config.GetValue("Scanner Folder");
			Config.SetValue("Scanner Folder", scannerDir);
			try
			{
				// the scanner as the download's first step lists it
				ArrayList devices = AppEnvironment.Field<ArrayList>(new CameraDownload(null), "photoDevices");
				LowLib.PhotoDeviceInfo scanner = null;
				foreach (LowLib.PhotoDeviceInfo info in devices)
					if (info.Type == LowLib.PhotoDeviceType.TwainScanner) scanner = info;
				CameraDownloadDialog dlg = Dialog("Scans", scanner);
				dlg.TransferPrefix = "Scan";

				Transfer(dlg, DialogResult.OK);

				Assert.Equal(DialogResult.OK, dlg.DialogResult);
				string[] files = Directory.GetFiles(((TargetFolder)dlg.TargetFolders[0]).Path);
				Array.Sort(files);
				// Scanned pages become .bmp files numbered in order, and the second file keeps
				// page2's 30 by 40 size.
				Assert.Equal(new string[] { "Scan 001.bmp", "Scan 002.bmp" }, Array.ConvertAll(files, Path.GetFileName));
				using (Bitmap second = new Bitmap(files[1]))
					Assert.Equal(new Size(30, 40), second.Size);
				dlg.Dispose();
			}
			finally
			{
				// Runs even if an assertion fails, so the Scanner Folder value is always restored.
				Config.SetValue("Scanner Folder", previous);
			}
		}

		[Fact]
		public void CardTransferCopiesOnlyTheFoldersOfFullSizePhotos()
		{
			string card = Path.Combine(dir, "card");
			// Two full-size photos go in DCIM and one small copy goes in SMALL, but only the DCIM
			// files are expected in the target.
			WriteJpeg(Path.Combine(Path.Combine(card, "DCIM"), "DSC1.jpg"), 800, 600);
			WriteJpeg(Path.Combine(Path.Combine(card, "DCIM"), "DSC2.jpg"), 800, 600);
			// the camera's postcard-size copies
			WriteJpeg(Path.Combine(Path.Combine(card, "SMALL"), "DSC1.jpg"), 160, 120);
			CameraDownloadDialog dlg = Dialog("Card", Card(card));

			Transfer(dlg, DialogResult.OK);

			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			Assert.Single(dlg.TargetFolders);
			string target = ((TargetFolder)dlg.TargetFolders[0]).Path;
			// No Card folder existed before, so no " (2)" suffix is added, and with no prefix set
			// the card's file names are kept.
			Assert.Equal(Path.Combine(baseDir, "Card"), target);
			string[] files = Directory.GetFiles(target);
			Array.Sort(files);
			Assert.Equal(new string[] { "DSC1.jpg", "DSC2.jpg" }, Array.ConvertAll(files, Path.GetFileName));
			dlg.Dispose();
		}
	}
}
