using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PhotoFinaleCore;

namespace PhotoFinale.Tests.Edit
{
	/// <summary>
	/// The main window as the program builds it, with a photo of the test's own in the viewer,
	/// its private members reached by name, and taken apart again so that nothing it subscribed
	/// to outlives the test.
	/// </summary>
	public sealed class EditWindow : IDisposable
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public readonly MainForm Form;
		public readonly string Dir;

		public EditWindow()
		{
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			// as Main sets it before the first form
			global::BrinoVik.ControlSystem.DesignMode = false;
			Dir = Path.Combine(Path.GetTempPath(), "pf-edit-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			CommandStack.Clear();
			// the licence and welcome screens are answered OK
			using (new Answer(delegate(System.Windows.Forms.Form f) { f.DialogResult = DialogResult.OK; }))
			{
				Form = new MainForm();
				Form.Show();
				Application.DoEvents();
			}
		}

		public void Dispose()
		{
			Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "Application_Idle");
			BaseCommand.CommandNotAvailable -= (BaseCommand.CommandNotAvailableEventHandler)Delegate.CreateDelegate(typeof(BaseCommand.CommandNotAvailableEventHandler), Form, "CommandNotAvailableEventHandler");
			Command.CommandBegin -= (Command.CommandBeginEventHandler)Delegate.CreateDelegate(typeof(Command.CommandBeginEventHandler), Form, "CommandBeginEventHandler");
			Command.CommandProgress -= (Command.CommandProgressEventHandler)Delegate.CreateDelegate(typeof(Command.CommandProgressEventHandler), Form, "CommandProgressEventHandler");
			Command.CommandEnd -= (Command.CommandEndEventHandler)Delegate.CreateDelegate(typeof(Command.CommandEndEventHandler), Form, "CommandEndEventHandler");
			WebSite.Events.RootWebPageChanged -= (WebSiteEvents.RootWebPageChangedEventHandler)Delegate.CreateDelegate(typeof(WebSiteEvents.RootWebPageChangedEventHandler), Form, "WebSite_RootWebPageChanged");
			Application.RemoveMessageFilter(Form);
			Call("ExitToolMode");
			ThumbPanel thumbs = Field<ThumbPanel>("thumbPanel");
			thumbs.StopBackgroundOperations();
			thumbs.StopBackgroundDrawing();
			CommandStack.Clear();
			Overlay.Image = null;
			Form.Dispose();
			try { Directory.Delete(Dir, true); } catch { }
		}

		/// <summary>A photo file of one colour with a differently coloured pixel at (1,1).</summary>
		public string WritePhoto(string name, int width, int height, Color color, Color speck)
		{
			string path = Path.Combine(Dir, name);
			using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
					g.Clear(color);
				bitmap.SetPixel(1, 1, speck);
				bitmap.Save(path, name.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
			}
			return path;
		}

		/// <summary>The photo in the viewer as the program shows a chosen photo.</summary>
		public void Show(string path)
		{
			Assert(Form.SetViewerPhoto(new PhotoInfo(path), true, false));
		}

		private static void Assert(bool condition)
		{
			if (!condition) throw new InvalidOperationException("The photo was not shown.");
		}

		public PhotoFinaleCore.Viewer Viewer
		{
			get { return Field<PhotoFinaleCore.Viewer>("viewer"); }
		}

		public Color Pixel(int x, int y)
		{
			using (Bitmap bitmap = Viewer.PhotoImage.GetImage())
				return bitmap.GetPixel(x, y);
		}

		public T Field<T>(string name)
		{
			return Get<T>(Form, name);
		}

		public static T Get<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, Members).GetValue(target);
		}

		public object Call(string method, params object[] args)
		{
			return Invoke(Form, method, args);
		}

		public static object Invoke(object target, string method, params object[] args)
		{
			MethodInfo info = target.GetType().GetMethod(method, Members);
			try
			{
				return info.Invoke(target, args);
			}
			catch (TargetInvocationException ex)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
		}

		/// <summary>A click on a menu item or button: its handler with empty event arguments.</summary>
		public void Click(string handler)
		{
			Call(handler, Form, EventArgs.Empty);
		}
	}

	/// <summary>
	/// While in use, every modal window that opens on this thread is handed once to the answer,
	/// which sets its controls and closes it as a user would; the windows are kept in Forms.
	/// </summary>
	public sealed class Answer : IDisposable
	{
		private readonly Timer timer = new Timer();
		private readonly Action<Form> answer;
		public readonly ArrayList Forms = new ArrayList();

		public Answer(Action<Form> answer)
		{
			this.answer = answer;
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					if (form.Modal && form.Visible && !Forms.Contains(form))
					{
						Forms.Add(form);
						answer(form);
					}
				}
			};
			timer.Start();
		}

		/// <summary>
		/// The file chooser (Mono's own dialog form) takes the path and its Open button. It fills its
		/// folder view in the background, and a click before that is done can hang it, so the path
		/// is chosen a moment later, as a user would, and again while the chooser stays open.
		/// </summary>
		public static void ChooseFile(Form dialogForm, string path)
		{
			object fileDialog = dialogForm.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialogForm);
			BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
			ComboBox fileName = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(fileDialog);
			Button open = (Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(fileDialog);
			Timer later = new Timer();
			later.Interval = 500;
			later.Tick += delegate
			{
				if (!dialogForm.Visible)
				{
					later.Dispose();
					return;
				}
				fileName.Text = path;
				open.PerformClick();
			};
			later.Start();
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}
}
