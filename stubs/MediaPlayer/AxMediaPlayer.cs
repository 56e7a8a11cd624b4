// Replacement of outside code: the Windows Media Player 6.4 ActiveX control as wrapped by aximp
// (AxMediaPlayer.AxMediaPlayer) and its interop namespace MediaPlayer. ActiveX does not exist
// under Mono, so this is an invisible WinForms Control that plays the music file through an audio
// player program that Debian serves (ffplay from ffmpeg, mpg123, paplay or aplay, the first one
// found that plays the file's type), started as a process. Pause and resume stop and continue
// that process; EndOfStream is raised on the UI thread when the player exits by itself (result 0
// when it ended normally, else its exit code). Where there is no sound device ffplay plays to
// SDL's dummy audio driver, so the music still takes its real time and then ends.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace MediaPlayer
{
	// The interop namespace of the player control: PhotoFinale's MainForm.DragDrop.cs imports it and uses nothing
	// of it. A namespace only exists in an assembly through a type, hence this empty marker.
	internal static class NamespaceMarker
	{
	}
}

namespace AxMediaPlayer
{
	public delegate void _MediaPlayerEvents_EndOfStreamEventHandler(object sender, _MediaPlayerEvents_EndOfStreamEvent e);

	public class _MediaPlayerEvents_EndOfStreamEvent
	{
		public int result;

		public _MediaPlayerEvents_EndOfStreamEvent(int result)
		{
			this.result = result;
		}
	}

	public class AxMediaPlayer : Control, ISupportInitialize
	{
		private static readonly string[] playerNames = { "ffplay", "mpg123", "paplay", "aplay" };

		private string fileName = "";
		// hundredths of a decibel below full volume: 0 is full, -10000 silent
		private int volume = 0;
		private Process player = null;
		private bool paused = false;
		private ContainerControl containingControl = null;
		private AxHost.State ocxState = null;

		public event _MediaPlayerEvents_EndOfStreamEventHandler EndOfStream;

		public AxMediaPlayer()
		{
		}

		#region ISupportInitialize

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		#endregion ISupportInitialize

		public ContainerControl ContainingControl
		{
			get { return containingControl; }
			set { containingControl = value; }
		}

		/// <summary>The stored state of the ActiveX control; accepted (null too) and not used.</summary>
		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		/// <summary>
		/// In hundredths of a decibel (0 = full, -10000 = silent). The value is handed to the
		/// player when it starts.
		/// </summary>
		public int Volume
		{
			get { return volume; }
			set { volume = Math.Max(-10000, Math.Min(0, value)); }
		}

		/// <summary>Setting the file stops what is playing; Play starts the new file.</summary>
		public string FileName
		{
			get { return fileName; }
			set
			{
				StopPlayer();
				fileName = value == null ? "" : value;
			}
		}

		/// <summary>True when a player program is installed to play with.</summary>
		public bool IsSoundCardEnabled()
		{
			foreach (string name in playerNames)
			{
				if (FindProgram(name) != null)
					return true;
			}
			return false;
		}

		public void Play()
		{
			if (player != null && paused)
			{
				Signal("CONT");
				paused = false;
				return;
			}
			if (player != null)
				return;
			StartPlayer();
		}

		public void Pause()
		{
			if (player != null && !paused)
			{
				Signal("STOP");
				paused = true;
			}
		}

		public void Stop()
		{
			StopPlayer();
		}

		#region Player process

		private void StartPlayer()
		{
			if (!File.Exists(fileName))
				throw new FileNotFoundException("The music file does not exist.", fileName);

			ProcessStartInfo start = PlayerCommand(fileName);
			if (start == null)
				throw new InvalidOperationException("No audio player program is installed that plays " + Path.GetFileName(fileName));
			start.UseShellExecute = false;
			start.CreateNoWindow = true;
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;

			Process process = new Process();
			process.StartInfo = start;
			process.EnableRaisingEvents = true;
			process.Exited += new EventHandler(player_Exited);
			process.OutputDataReceived += delegate { };
			process.ErrorDataReceived += delegate { };
			player = process;
			paused = false;
			process.Start();
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
		}

		/// <summary>The command line of the first installed player that plays this type of file.</summary>
		private ProcessStartInfo PlayerCommand(string file)
		{
			string extension = Path.GetExtension(file).ToLowerInvariant();
			// linear volume factor from the attenuation in hundredths of a decibel
			double factor = Math.Pow(10.0, volume / 2000.0);
			string quoted = "\"" + file.Replace("\"", "\\\"") + "\"";

			string program = FindProgram("ffplay");
			if (program != null)
			{
				ProcessStartInfo start = new ProcessStartInfo(program, "-nodisp -autoexit -loglevel error -volume " + (int)Math.Round(100 * factor) + " " + quoted);
				if (!HasSoundDevice())
					start.EnvironmentVariables["SDL_AUDIODRIVER"] = "dummy";
				return start;
			}
			program = FindProgram("mpg123");
			if (program != null && (extension == ".mp3" || extension == ".mp2" || extension == ".mpa"))
				return new ProcessStartInfo(program, "-q -f " + (int)Math.Round(32768 * factor) + " " + quoted);
			program = FindProgram("paplay");
			if (program != null && extension == ".wav")
				return new ProcessStartInfo(program, "--volume=" + (int)Math.Round(65536 * factor) + " " + quoted);
			program = FindProgram("aplay");
			if (program != null && extension == ".wav")
				return new ProcessStartInfo(program, "-q " + quoted);
			return null;
		}

		private static bool HasSoundDevice()
		{
			if (Directory.Exists("/dev/snd") && Directory.GetFileSystemEntries("/dev/snd").Length > 0)
				return true;
			string runtime = Environment.GetEnvironmentVariable("XDG_RUNTIME_DIR");
			if (Environment.GetEnvironmentVariable("PULSE_SERVER") != null)
				return true;
			return runtime != null && File.Exists(Path.Combine(runtime, Path.Combine("pulse", "native")));
		}

		private static string FindProgram(string name)
		{
			string path = Environment.GetEnvironmentVariable("PATH");
			if (path == null)
				path = "/usr/bin:/bin";
			foreach (string dir in path.Split(Path.PathSeparator))
			{
				if (dir.Length == 0)
					continue;
				string candidate = Path.Combine(dir, name);
				if (File.Exists(candidate))
					return candidate;
			}
			return null;
		}

		private void Signal(string signal)
		{
			try
			{
				using (Process kill = Process.Start(new ProcessStartInfo("kill", "-" + signal + " " + player.Id) { UseShellExecute = false, CreateNoWindow = true }))
				{
					kill.WaitForExit();
				}
			}
			catch (Exception)
			{
				// the player has already gone
			}
		}

		private void StopPlayer()
		{
			Process process = player;
			if (process == null)
				return;
			player = null;
			paused = false;
			process.Exited -= new EventHandler(player_Exited);
			try
			{
				if (!process.HasExited)
				{
					// SIGKILL ends a paused (stopped) player as well
					process.Kill();
					process.WaitForExit(2000);
				}
			}
			catch (Exception)
			{
			}
			process.Dispose();
		}

		/// <summary>Runs on a pool thread; the event goes to the UI thread.</summary>
		private void player_Exited(object sender, EventArgs e)
		{
			Process process = (Process)sender;
			if (IsDisposed || Disposing)
				return;
			MethodInvoker ended = delegate
			{
				// Stop or a new file may have replaced the process meanwhile.
				if (player != process)
					return;
				int code = 0;
				try
				{
					code = process.ExitCode;
				}
				catch (Exception)
				{
				}
				player = null;
				paused = false;
				process.Dispose();
				if (EndOfStream != null)
					EndOfStream(this, new _MediaPlayerEvents_EndOfStreamEvent(code));
			};
			try
			{
				Control target = containingControl != null ? (Control)containingControl : this;
				if (target.IsHandleCreated)
					target.BeginInvoke(ended);
				else
					ended();
			}
			catch (Exception)
			{
				// the window is gone
			}
		}

		#endregion Player process

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				StopPlayer();
			base.Dispose(disposing);
		}
	}
}
