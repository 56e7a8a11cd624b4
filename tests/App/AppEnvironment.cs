using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using PhotoFinaleCore;

namespace PhotoFinale.Tests.App
{
	/// <summary>
	/// Builds the main window as the program does (licence prompt, welcome screen, folder list)
	/// in the temporary home of the core tests, reaches its private members, and takes it apart
	/// again so that nothing it subscribed to outlives the test.
	/// </summary>
	public static class AppEnvironment
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		/// <summary>
		/// The start-up dialogs (licence, welcome) are answered OK, and the window is shown as
		/// Application.Run shows it.
		/// </summary>
		public static MainForm NewMainForm()
		{
			string unused = PhotoFinale.Tests.Core.CoreEnvironment.Root;
			// as Main sets it before the first form
			global::BrinoVik.ControlSystem.DesignMode = false;
			using (new ModalAnswer(DialogResult.OK))
			{
				MainForm form = new MainForm();
				form.Show();
				Application.DoEvents();
				return form;
			}
		}

		public static void Close(MainForm form)
		{
			Application.Idle -= (EventHandler)Handler(typeof(EventHandler), form, "Application_Idle");
			BaseCommand.CommandNotAvailable -= (BaseCommand.CommandNotAvailableEventHandler)Handler(typeof(BaseCommand.CommandNotAvailableEventHandler), form, "CommandNotAvailableEventHandler");
			Command.CommandBegin -= (Command.CommandBeginEventHandler)Handler(typeof(Command.CommandBeginEventHandler), form, "CommandBeginEventHandler");
			Command.CommandProgress -= (Command.CommandProgressEventHandler)Handler(typeof(Command.CommandProgressEventHandler), form, "CommandProgressEventHandler");
			Command.CommandEnd -= (Command.CommandEndEventHandler)Handler(typeof(Command.CommandEndEventHandler), form, "CommandEndEventHandler");
			WebSite.Events.RootWebPageChanged -= (WebSiteEvents.RootWebPageChangedEventHandler)Handler(typeof(WebSiteEvents.RootWebPageChangedEventHandler), form, "WebSite_RootWebPageChanged");
			Application.RemoveMessageFilter(form);
			ThumbPanel thumbs = Field<ThumbPanel>(form, "thumbPanel");
			thumbs.StopBackgroundOperations();
			thumbs.StopBackgroundDrawing();
			CommandStack.Clear();
			form.Dispose();
		}

		private static Delegate Handler(Type type, object target, string method)
		{
			return Delegate.CreateDelegate(type, target, method);
		}

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, Members).GetValue(target);
		}

		public static object Call(object target, string method, params object[] args)
		{
			Type[] types = new Type[args.Length];
			for (int i = 0; i < args.Length; i++)
				types[i] = args[i].GetType();
			MethodInfo info = target.GetType().GetMethod(method, Members, null, types, null);
			try
			{
				return info.Invoke(target, args);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}

		/// <summary>
		/// A click on a button or menu item: its handler with an empty EventArgs.
		/// </summary>
		public static void Click(object target, string handler)
		{
			Call(target, handler, target, EventArgs.Empty);
		}
	}

	/// <summary>
	/// While it is in use, any modal window that opens on this thread (a message box or dialog)
	/// is closed with the given answer; the windows' titles are kept in Titles.
	/// </summary>
	public class ModalAnswer : IDisposable
	{
		private readonly PhotoFinale.Tests.Edit.Answer answering;
		public readonly ArrayList Titles = new ArrayList();

		public ModalAnswer(DialogResult answer)
		{
			answering = new PhotoFinale.Tests.Edit.Answer(delegate(Form form)
			{
				Titles.Add(form.Text);
				form.DialogResult = answer;
			});
		}

		public void Dispose()
		{
			answering.Dispose();
		}
	}
}
