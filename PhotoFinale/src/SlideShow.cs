/*
 * Runs a full-screen modal slide show over the photos of a PhotoCollection from index first up to,
 * but not including, last. Start shows the options dialog and then this form. Load starts optional
 * music and two thread timers, one advancing slides and one refreshing the countdown label, and
 * both reach the form's thread through OnUIThread. The shared field frame holds the index one past
 * the slide on screen, and AdvanceSlide, the prev and next buttons and the Home and End keys all
 * keep that rule. SlideShowOptionsData carries the delay, music path, control visibility and
 * looping between the options dialog and the show.
 */
#region Using Directives
using System;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using PhotoFinaleCore;
#endregion

namespace PhotoFinale
{
	public class SlideShow : System.Windows.Forms.Form
	{
		// data passed in to this form
		private PhotoCollection photoCollection = null;
		/// <summary>
		/// Index of the first slide shown; the slide number on screen counts from here.
		/// </summary>
		private int first;
		/// <summary>
		/// Exclusive end of the range, so the show has last - first slides.
		/// </summary>
		private int last;
		/// <summary>
		/// The photo on screen, null until DisplaySlide first succeeds; DisplayText reads its name
		/// and date.
		/// </summary>
		private PhotoInfo photoInfo = null;

		// options
		private SlideShowOptionsData optionsData = new SlideShowOptionsData();
		/// <summary>
		/// Countdown label refresh period, in ms.
		/// </summary>
		private int delaytick = 50;

		// timer stuff
		private long start;
		/// <summary>
		/// Ticks since start, recomputed on each countdown tick.
		/// </summary>
		private long elapsed = 0;

		/// <summary>
		/// Index of the slide to show on the next advance, one past the slide currently on screen.
		/// </summary>
		private int frame;
		private System.Windows.Forms.Button prev;
		private System.Windows.Forms.Button next;
		private System.Windows.Forms.CheckBox pause;
		private System.Windows.Forms.Label time;
		private System.Threading.Timer advanceframe;
		private System.Windows.Forms.Label textArea;
		private System.Windows.Forms.Label index;
		private System.Windows.Forms.Panel textPanel;
		private System.Windows.Forms.Panel backPanel;
		private System.Windows.Forms.Button setup;
		private System.Windows.Forms.Button exit;
		private System.Threading.Timer countdown;
		private AxMediaPlayer.AxMediaPlayer mediaPlayer;
		/// <summary>
		/// True only after Play has succeeded; pause, resume and the fade touch the player only
		/// when it is set.
		/// </summary>
		private bool musicPlaying;

		/// <summary>
		/// Set only when the show ends by itself in AdvanceSlide; handlers and queued ticks check
		/// it.
		/// </summary>
		private bool closing = false;
		private AxPOLYIMAGE2Lib.AxImageBox2 axImageBox22;

		public SlideShow(PhotoCollection photoCollection, int first, int last)
		{
			InitializeComponent();
			axImageBox22.ImageComments = "YOUR_IMAGEBOX_LICENSE_KEY";

			// data parameters
			this.photoCollection = photoCollection;
			this.first = first;
			this.last = last;

			// With first 10 and last 15 this reads "1 of 5".
			index.Text = "1 of " + (last - first).ToString();
		}

		// Starts a modal Slide Show with the photo selection passed in.
		static public void Start(PhotoCollection photoCollection, int first, int last)
		{
			SlideShowOptions options = new SlideShowOptions();
			options.ShowDialog();
			if (options.DialogResult == DialogResult.OK)
			{
				SlideShow show = new SlideShow(photoCollection, first, last);
				// Replaced before ShowDialog so that Load reads the options just chosen.
				show.optionsData = options.OptionsData;
				show.ShowDialog();
				// ShowDialog does not dispose the form when it closes, so it is disposed here.
				show.Dispose();
			}
		}

		private void SlideShow_Load(object sender, System.EventArgs e)
		{
			// load the music
			if (System.IO.File.Exists(optionsData.music) && mediaPlayer.IsSoundCardEnabled())
			{
				try
				{
					// FadeOut later lowers the volume step by step from the value set here.
					mediaPlayer.Volume = 0;
					mediaPlayer.FileName = optionsData.music;
					mediaPlayer.Play();
					musicPlaying = true;
				}
				catch (Exception ex)
				{
					Log.Exception(ex);
				}
			}
			else
			{
				musicPlaying = false;
			}

			// hide controls?
			if (!optionsData.showControls)
				textPanel.Hide();

			// start showing
			frame = first;
			System.Threading.TimerCallback advanceframeCallback = OnUIThread(this.AdvanceSlide);
			// A due time of 0 shows the first slide at once. The period is the delay in ms, so 5 s
			// gives 5000.
			advanceframe = new System.Threading.Timer(advanceframeCallback, null, 0, (int)(optionsData.delaySeconds * 1000f));
			System.Threading.TimerCallback countdownCallback = OnUIThread(this.CountDown);
			countdown = new System.Threading.Timer(countdownCallback, null, 0, delaytick);
		}

		/// <summary>
		/// The timers tick on pool threads; the slides, the labels and Close belong to the form's
		/// thread, so each tick is passed there. Ticks that arrive after the show has closed or
		/// been paused are dropped.
		/// </summary>
		private System.Threading.TimerCallback OnUIThread(System.Threading.TimerCallback callback)
		{
			return delegate(object state)
			{
				try
				{
					// BeginInvoke queues the call without blocking the pool thread. The checks run
					// when the call executes, so a tick queued just before a pause or close is
					// dropped. BeginInvoke throws InvalidOperationException when the window handle
					// no longer exists, and that tick is ignored.
					BeginInvoke((MethodInvoker)delegate { if (!closing && Visible && !IsDisposed && !pause.Checked) callback(state); });
				}
				catch (InvalidOperationException) {}
			};
		}

		private void SlideShow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// you gotta set this for all key-downs to get handled
			e.Handled = true;
			if (closing) 
				return;

			switch (e.KeyCode)
			{
				case Keys.Escape : 
					if (!closing)
					{
						advanceframe.Dispose();
						countdown.Dispose();
						Close();
					}
					break;
				case Keys.End : 
					pause.Checked = true;
					// Refresh repaints the toggle at once, since the handler runs from a key
					// rather than a click.
					pause.Refresh();
					// Shows the slide at last - 1 and sets frame to last. When play resumes
					// without looping, the show ends. With looping, it wraps to first.
					DisplaySlide(last-1);
					DisplayText(null);
					frame = last;
					break;
				case Keys.Home : 
					pause.Checked = true;
					pause.Refresh();
					DisplaySlide(first);
					DisplayText(null);
					// The first slide is on screen, so frame points to the one after it.
					frame = first + 1;
					break;
				case Keys.Space :
					// Changing Checked raises pause_CheckedChanged, which stops or restarts the
					// music and both timers.
					if (pause.Checked)
					{
						pause.Checked = false;
						pause.Refresh();
					}
					else
					{
						pause.Checked = true;
						pause.Refresh();
					}
					break;
				case Keys.C :
					if (optionsData.showControls)
						optionsData.showControls = false;
					else
						optionsData.showControls = true;
					textPanel.Visible = optionsData.showControls;
					break;
				default : break;
			}
		}

		// this is to allow the ctrl-arrow key sequence to get seen by KeyDown
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// Returning true for Left and Right makes them input keys, so they reach KeyDown
			// instead of being used for focus navigation.
			switch (keyData)
			{
				case Keys.Left:
					return true;					
				case Keys.Right:
					return true;
			}
			return base.IsInputKey (keyData);
		}

		/// <summary>
		/// With first 0 and last 3, ticks show slides 0, 1 and 2, leaving frame at 3. The next tick
		/// then ends the show, or wraps to 0 when looping. next_Click also calls this, so pressing
		/// next at the end closes the show in the same way.
		/// </summary>
		public void AdvanceSlide(Object state)
		{
			// done?
			if (frame >= last && !optionsData.loop)
			{
				// Set before the timers are disposed and the fade begins. Keys and buttons check
				// this flag, so they do nothing during the fade.
				closing = true;
				// Disposing the timers here stops new ticks from being scheduled while FadeOut
				// sleeps.
				advanceframe.Dispose();
				countdown.Dispose();
				FadeOut();
				Close();
				return;
			}

			// loop around?
			if (frame >= last && optionsData.loop)
				frame = first;

			// Display first, then advance, so frame always points one past the slide on screen.
			DisplaySlide(frame);
			frame++;
		}

		private void FadeOut()
		{
			try
			{
				// The fade lowers the volume by 40 × 30 = 1200 over 4 s, then by 16 × 75 = 1200
				// over 1.6 s. That is 2400 in total across about 5.6 s, and Close waits for it.
				for (int i = 0; i < 40; i++)
				{
					// The sleeps run on the form's thread, so the form does not repaint or take
					// input until the fade ends.
					Thread.Sleep(100);
					if (musicPlaying)
						mediaPlayer.Volume -= 30;
				}
				for (int i = 0; i < 16; i++)
				{
					if (musicPlaying)
						mediaPlayer.Volume -= 75;
					Thread.Sleep(100);
				}
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
		}

		private void DisplaySlide(int displayFrame)
		{
			try
			{
				// Any failure, such as a bad index or an unreadable file, is swallowed by the
				// catch below. The previous slide, counter and countdown start then stay as they
				// were.
				photoInfo = (PhotoInfo)photoCollection[displayFrame];

				axImageBox22.RedrawEnabled = false;
				axImageBox22.Load(photoInfo.FileInfo.FullName, 0);
				axImageBox22.DisplayWithEffect(POLYIMAGE2Lib.TransitionEffectType.tefFade, 50, false);
				axImageBox22.RedrawEnabled = true;

				// Resets the countdown base, so the label starts again from the full delay.
				start = DateTime.Now.Ticks;
				// With first 10, displayFrame 12 and last 15 this reads "3 of 5".
				index.Text = (displayFrame - first + 1).ToString() + " of " + (last - first).ToString();
				// Refresh repaints the panel, and its Paint handler redraws the caption for the
				// new photo.
				textPanel.Refresh();
			}
			catch (Exception) {}
		}

		public void CountDown(Object state)
		{
			elapsed = DateTime.Now.Ticks - start;
			// Ticks are 100 ns units, so 10,000,000 make a second. With a 5 s delay and 2.5 s
			// elapsed this shows "2.5". The value is clamped at 0 because a timer tick can land
			// after the interval ends.
			float seconds = optionsData.delaySeconds - (float)elapsed/10000000;
			if (seconds < 0)
				seconds = 0;
			time.Text = seconds.ToString("0.0");
		}

		private void img_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void textPanel_Paint(object sender, PaintEventArgs e)
		{
			// The Graphics from Paint is passed in, so DisplayText leaves it undisposed.
			DisplayText(e.Graphics);
		}

		private void DisplayText(Graphics g)
		{
			// Before the first slide is displayed there is no caption to draw.
			if (photoInfo == null)
				return;

			Graphics textg;
			// Outside Paint, a Graphics is created here and disposed below. One passed in by Paint
			// is left to its owner.
			if (g == null)
				textg = textPanel.CreateGraphics();
			else
				textg = g;

			// A brush and two fonts are created on each call and disposed before returning.
			SolidBrush textBrush = new SolidBrush(Color.Fuchsia);
			Font titleFont = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point);
			Font dateFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point);
            int x;
            int y;

            // The title comes from the file name, not from any stored caption.
            string title = PhotoFinaleCore.Utility.ToNiceCasing(photoInfo.FileInfo.Name);
            string date = photoInfo.DateTakenString;
            SizeF titleSize = textg.MeasureString(title, titleFont);
            SizeF dateSize = textg.MeasureString(date, dateFont);

			x = 20;
			// Centres the title vertically in textArea. A height of 40 and a title 22 high give 9,
			// then 8 after the step below.
			y = (int)((textArea.Height - titleSize.Height) / 2);
			y -= 1;

			textg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;			
			textg.DrawString(title, titleFont, textBrush, x, y);	
			// The date is placed 35 px after the title, with its bottom aligned to the title's
			// bottom.
			textg.DrawString(date, dateFont, textBrush, x + titleSize.Width + 35, y + titleSize.Height - dateSize.Height);	

            textBrush.Dispose();
            titleFont.Dispose();
            dateFont.Dispose();

			if (g == null)
				textg.Dispose();
		}

		private void pause_CheckedChanged(object sender, System.EventArgs e)
		{
			// Once the end-of-show fade has begun, toggles neither resume the music nor restart
			// the timers.
			if (closing) return;
			if (pause.Checked)
			{
				if (musicPlaying)
				{
					try
					{
						mediaPlayer.Pause();
					}
					catch (Exception ex)
					{
						Log.Exception(ex);
					}
				}
				// A due time of -1 stops the timer without disposing it, so Change can restart it
				// later.
				advanceframe.Change(-1, 0);
				countdown.Change(-1, 0);
			}
			else
			{
				if (musicPlaying)
				{
					try
					{
						mediaPlayer.Play();
					}
					catch (Exception ex)
					{
						Log.Exception(ex);
					}
				}
				// A due time of 0 shows the next slide straight away. The period is re-read from
				// optionsData, so a delay changed in Setup takes effect here.
				advanceframe.Change(0, (int)(optionsData.delaySeconds * 1000f));
				countdown.Change(0, delaytick);
			}
		}

		private void prev_Click(object sender, System.EventArgs e)
		{
			if (closing) return;
			// With frame 5, slide 4 is on screen; frame becomes 4 and slide 3 is shown. When slide
			// first is on screen, frame falls below first + 1, is clamped back and the first slide
			// is redrawn. The timers keep running.
			frame--;
			if (frame < first + 1)
			{
				frame = first + 1;
				DisplaySlide(first);				
				DisplayText(null);
			}
			else
			{				
				DisplaySlide(frame - 1);
				DisplayText(null);
			}
		}

		private void next_Click(object sender, System.EventArgs e)
		{
			if (closing) return;
			AdvanceSlide(null);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// KeyPreview lets the form's KeyDown see keys before any child control does. textPanel is
		/// docked at the bottom, 40 high, matching the textArea height that DisplayText centres the
		/// title in.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SlideShow));
			this.setup = new System.Windows.Forms.Button();
			this.prev = new System.Windows.Forms.Button();
			this.next = new System.Windows.Forms.Button();
			this.pause = new System.Windows.Forms.CheckBox();
			this.time = new System.Windows.Forms.Label();
			this.textArea = new System.Windows.Forms.Label();
			this.index = new System.Windows.Forms.Label();
			this.textPanel = new System.Windows.Forms.Panel();
			this.exit = new System.Windows.Forms.Button();
			this.backPanel = new System.Windows.Forms.Panel();
			this.axImageBox22 = new AxPOLYIMAGE2Lib.AxImageBox2();
			this.mediaPlayer = new AxMediaPlayer.AxMediaPlayer();
			this.textPanel.SuspendLayout();
			this.backPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axImageBox22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mediaPlayer)).BeginInit();
			this.SuspendLayout();
			// 
			// setup
			// 
			this.setup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right));
			this.setup.BackColor = System.Drawing.Color.DimGray;
			this.setup.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.setup.Location = new System.Drawing.Point(417, 9);
			this.setup.Name = "setup";
			this.setup.Size = new System.Drawing.Size(53, 22);
			this.setup.TabIndex = 6;
			this.setup.Text = "Setup...";
			this.setup.Click += new System.EventHandler(this.setup_Click);
			// 
			// prev
			// 
			this.prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right));
			this.prev.BackColor = System.Drawing.Color.DimGray;
			this.prev.Location = new System.Drawing.Point(490, 9);
			this.prev.Name = "prev";
			this.prev.Size = new System.Drawing.Size(28, 22);
			this.prev.TabIndex = 5;
			this.prev.Text = "<";
			this.prev.Click += new System.EventHandler(this.prev_Click);
			// 
			// next
			// 
			this.next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right));
			this.next.BackColor = System.Drawing.Color.DimGray;
			this.next.Location = new System.Drawing.Point(523, 9);
			this.next.Name = "next";
			this.next.Size = new System.Drawing.Size(29, 22);
			this.next.TabIndex = 4;
			this.next.Text = ">";
			this.next.Click += new System.EventHandler(this.next_Click);
			// 
			// pause
			// 
			this.pause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right));
			this.pause.Appearance = System.Windows.Forms.Appearance.Button;
			this.pause.BackColor = System.Drawing.Color.DimGray;
			this.pause.Location = new System.Drawing.Point(564, 9);
			this.pause.Name = "pause";
			this.pause.Size = new System.Drawing.Size(29, 22);
			this.pause.TabIndex = 3;
			this.pause.Text = "||";
			this.pause.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pause.CheckedChanged += new System.EventHandler(this.pause_CheckedChanged);
			// 
			// time
			// 
			this.time.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right));
			this.time.BackColor = System.Drawing.Color.Transparent;
			this.time.ForeColor = System.Drawing.Color.Orchid;
			this.time.Location = new System.Drawing.Point(598, 11);
			this.time.Name = "time";
			this.time.Size = new System.Drawing.Size(29, 16);
			this.time.TabIndex = 2;
			this.time.Text = "2.0";
			this.time.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textArea
			// 
			this.textArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textArea.BackColor = System.Drawing.Color.Transparent;
			this.textArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textArea.ForeColor = System.Drawing.Color.Orchid;
			this.textArea.Location = new System.Drawing.Point(0, 0);
			this.textArea.Name = "textArea";
			this.textArea.Size = new System.Drawing.Size(352, 40);
			this.textArea.TabIndex = 1;
			this.textArea.Text = "Picture Title and Date";
			this.textArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.textArea.Visible = false;
			// 
			// index
			// 
			this.index.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right));
			this.index.BackColor = System.Drawing.Color.Transparent;
			this.index.ForeColor = System.Drawing.Color.Orchid;
			this.index.Location = new System.Drawing.Point(634, 11);
			this.index.Name = "index";
			this.index.Size = new System.Drawing.Size(67, 16);
			this.index.TabIndex = 0;
			this.index.Text = "293 of 293";
			this.index.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textPanel
			// 
			this.textPanel.BackColor = System.Drawing.Color.Black;
			this.textPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textPanel.BackgroundImage")));
			this.textPanel.Controls.Add(this.exit);
			this.textPanel.Controls.Add(this.setup);
			this.textPanel.Controls.Add(this.prev);
			this.textPanel.Controls.Add(this.next);
			this.textPanel.Controls.Add(this.pause);
			this.textPanel.Controls.Add(this.time);
			this.textPanel.Controls.Add(this.textArea);
			this.textPanel.Controls.Add(this.index);
			this.textPanel.Controls.Add(this.mediaPlayer);
			this.textPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.textPanel.Location = new System.Drawing.Point(0, 426);
			this.textPanel.Name = "textPanel";
			this.textPanel.Size = new System.Drawing.Size(701, 40);
			this.textPanel.TabIndex = 1;
			this.textPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.textPanel_Paint);
			// 
			// exit
			// 
			this.exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right));
			this.exit.BackColor = System.Drawing.Color.DimGray;
			this.exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.exit.Location = new System.Drawing.Point(359, 9);
			this.exit.Name = "exit";
			this.exit.Size = new System.Drawing.Size(53, 22);
			this.exit.TabIndex = 8;
			this.exit.Text = "Exit";
			this.exit.Click += new System.EventHandler(this.exit_Click);
			// 
			// backPanel
			// 
			this.backPanel.BackColor = System.Drawing.Color.Transparent;
			this.backPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.backPanel.CausesValidation = false;
			this.backPanel.Controls.Add(this.axImageBox22);
			this.backPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backPanel.Location = new System.Drawing.Point(0, 0);
			this.backPanel.Name = "backPanel";
			this.backPanel.Size = new System.Drawing.Size(701, 426);
			this.backPanel.TabIndex = 0;
			// 
			// axImageBox22
			// 
			this.axImageBox22.ContainingControl = this;
			this.axImageBox22.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axImageBox22.Location = new System.Drawing.Point(0, 0);
			this.axImageBox22.Name = "axImageBox22";
			this.axImageBox22.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axImageBox22.OcxState")));
			this.axImageBox22.Size = new System.Drawing.Size(699, 424);
			this.axImageBox22.TabIndex = 0;
			this.axImageBox22.TabStop = false;
			// 
			// mediaPlayer
			// 
			this.mediaPlayer.ContainingControl = this;
			this.mediaPlayer.Location = new System.Drawing.Point(310, 8);
			this.mediaPlayer.Name = "axMediaPlayer";
			this.mediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMediaPlayer.OcxState")));
			this.mediaPlayer.Size = new System.Drawing.Size(26, 22);
			this.mediaPlayer.TabIndex = 1;
			this.mediaPlayer.Visible = false;
			this.mediaPlayer.EndOfStream += new AxMediaPlayer._MediaPlayerEvents_EndOfStreamEventHandler(this.mediaPlayer_EndOfStream);
			// 
			// SlideShow
			// 
			this.AutoScale = false;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(701, 466);
			this.ControlBox = false;
			this.Controls.Add(this.backPanel);
			this.Controls.Add(this.textPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SlideShow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SlideShow";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SlideShow_KeyDown);
			this.Load += new System.EventHandler(this.SlideShow_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequested_Click);
			this.textPanel.ResumeLayout(false);
			this.backPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axImageBox22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mediaPlayer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void HelpRequested_Click(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			THelp.ShowTopic ("SlideShow");		
		}

		private void setup_Click(object sender, System.EventArgs e) {
			if (closing) return;
			// Checking pause stops the timers and music through pause_CheckedChanged while the
			// dialog is open.
			pause.Checked = true;
			SlideShowOptions options = new SlideShowOptions(optionsData);
			options.ShowDialog();
			if (options.DialogResult == DialogResult.OK)
			{
				// update instance data
				textPanel.Visible = options.OptionsData.showControls;
				// The player is stopped and given the new file only when the path changed and
				// music was playing.
				if (optionsData.music != options.OptionsData.music && musicPlaying)
					try
					{
						mediaPlayer.Stop();
						mediaPlayer.FileName = options.OptionsData.music;
					}
					catch (Exception ex)
					{
						Log.Exception(ex);
					}
				optionsData = options.OptionsData;
			}
			// Unchecking restarts both timers with the current delay and shows the next slide at
			// once. This happens even if the show was paused before Setup was opened.
			pause.Checked = false;
		}

		private void exit_Click(object sender, System.EventArgs e) {
			if (closing) return;
			// Unlike the end of the show, this path does not set closing and has no fade.
			advanceframe.Dispose();
			countdown.Dispose();
			Close();
		}

		private void mediaPlayer_EndOfStream(object sender, AxMediaPlayer._MediaPlayerEvents_EndOfStreamEvent e) {
			try
			{
				// When the stream ends with result 0, playback restarts, so the music repeats for
				// the whole show.
				if (mediaPlayer.IsSoundCardEnabled() && e.result == 0)
				{
					mediaPlayer.Play();
					musicPlaying = true;
				}
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
		}
	}

    public class SlideShowOptionsData
    {
        /// <summary>
        /// Delay defaults to 5 s. music starts null, so Load finds no file and the show runs
        /// without sound unless a path is set. The two flags start false.
        /// </summary>
        public float delaySeconds = 5;
        public string music;
        public bool showControls;
        public bool loop;

        public SlideShowOptionsData()
        {}

        /// <summary>
        /// A field-by-field copy, so edits to the copy leave the source untouched.
        /// </summary>
        public SlideShowOptionsData(SlideShowOptionsData options)
        {
            delaySeconds = options.delaySeconds;
            music = options.music;
            showControls = options.showControls;
            loop = options.loop;
        }
    }

}
