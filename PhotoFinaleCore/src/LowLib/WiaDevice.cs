using System;
using System.Collections;
using System.IO;

namespace LowLib
{
	/// <summary>The kinds of photo source the camera download offers.</summary>
	public enum PhotoDeviceType { Scanner, Camera, Video, TwainCamera, TwainScanner, TwainVideo, FlashMemory, OpticalDisk }

	/// <summary>One photo source in the camera download's device list.</summary>
	public class PhotoDeviceInfo
	{
		public string Description;
		public string Name;
		public PhotoDeviceType Type;
		/// <summary>The WIA device id.</summary>
		public string Id;
		/// <summary>Root path of a memory card or disc.</summary>
		public string Port;
		/// <summary>Source folders, filled by the download dialog.</summary>
		public ArrayList Paths = new ArrayList();
	}

	/// <summary>
	/// A WIA device as this layer sees it. There is no WIA here: a device driver (for a camera
	/// the stand-in in stubs/) implements this and registers with WiaDeviceManager.Register.
	/// </summary>
	public interface IWiaCamera
	{
		string Id { get; }
		string Name { get; }
		PhotoDeviceType Type { get; }
		/// <summary>False when the device is not connected (Create then returns null).</summary>
		bool Connected { get; }
		/// <summary>The device's own picture dialog: the files of the pictures chosen, null on cancel.</summary>
		string[] SelectItems(IntPtr hwndParent, PhotoDeviceType type);
	}

	/// <summary>Lists the registered WIA devices and connects to one by id.</summary>
	public class WiaDeviceManager
	{
		private static ArrayList cameras = new ArrayList();

		public WiaDeviceManager()
		{
		}

		public static void Register(IWiaCamera camera)
		{
			lock (cameras)
			{
				cameras.Add(camera);
			}
		}

		/// <summary>A fresh PhotoDeviceInfo for each registered device.</summary>
		public ArrayList GetDevices()
		{
			ArrayList devices = new ArrayList();
			lock (cameras)
			{
				foreach (IWiaCamera camera in cameras)
				{
					PhotoDeviceInfo info = new PhotoDeviceInfo();
					info.Id = camera.Id;
					info.Name = camera.Name;
					info.Description = camera.Name;
					info.Type = camera.Type;
					devices.Add(info);
				}
			}
			return devices;
		}

		/// <summary>The connected device with this id, or null.</summary>
		public WiaDevice Create(string deviceId)
		{
			lock (cameras)
			{
				foreach (IWiaCamera camera in cameras)
				{
					if (camera.Id == deviceId && camera.Connected)
						return new WiaDevice(camera);
				}
			}
			return null;
		}
	}

	public class WiaDevice
	{
		/// <summary>Return false to cancel the transfer.</summary>
		public delegate bool TransferProgressEventHandler(uint percentComplete, uint status);
		public static event TransferProgressEventHandler TransferProgress;

		// WIA's IT_STATUS_TRANSFER_TO_CLIENT
		internal const uint StatusTransferToClient = 2;

		private IWiaCamera camera;

		internal WiaDevice(IWiaCamera camera)
		{
			this.camera = camera;
		}

		/// <summary>Lets the user choose pictures on the device.</summary>
		public WiaUIResult GetItemsFromUI(IntPtr hwndParent, PhotoDeviceType type)
		{
			string[] files = camera.SelectItems(hwndParent, type);
			WiaUIResult result = new WiaUIResult();
			result.Cancelled = files == null;
			ArrayList items = new ArrayList();
			if (files != null)
				foreach (string file in files)
					items.Add(new WiaPhotoItem(file));
			result.PhotoItems = items;
			return result;
		}

		internal static bool FireTransferProgress(uint percentComplete, uint status)
		{
			TransferProgressEventHandler handler = TransferProgress;
			return handler == null || handler(percentComplete, status);
		}
	}

	public class WiaUIResult
	{
		public bool Cancelled;
		/// <summary>The chosen pictures (WiaPhotoItem).</summary>
		public ICollection PhotoItems;
	}

	/// <summary>One picture on a device.</summary>
	public class WiaPhotoItem
	{
		private string source;

		internal WiaPhotoItem(string source)
		{
			this.source = source;
		}

		/// <summary>
		/// Copies the picture to the path plus the picture's own extension and reports it to
		/// TransferProgress. False on an error or when a progress handler cancels.
		/// </summary>
		public bool Transfer(string pathWithoutExtension, PhotoDeviceInfo device)
		{
			try
			{
				File.Copy(source, pathWithoutExtension + Path.GetExtension(source).ToLower());
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			return WiaDevice.FireTransferProgress(100, WiaDevice.StatusTransferToClient);
		}
	}
}
