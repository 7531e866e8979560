/*
 * Stand-in for Microsoft.WindowsCE.Forms (the device's Notification balloon). Visible shows a
 * small window near the active (else the first open) form: the caption in bold, the HTML Text
 * with its tags stripped, and a "Zamknij" button, the close button of the main window's balloon
 * HTML, which submits the balloon's form: ResponseSubmitted with "cmdClose=Zamknij". The balloon
 * hides itself after InitialDuration seconds. BalloonChanged is raised only when the balloon
 * really appears or goes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
	public delegate void BalloonChangedEventHandler(object sender, BalloonChangedEventArgs e);
	public delegate void ResponseSubmittedEventHandler(object sender, ResponseSubmittedEventArgs e);

	public class BalloonChangedEventArgs : EventArgs
	{
		public BalloonChangedEventArgs(bool visible)
		{
			Visible = visible;
		}

		public bool Visible { get; private set; }
	}

	public class ResponseSubmittedEventArgs : EventArgs
	{
		public ResponseSubmittedEventArgs(string response)
		{
			Response = response;
		}

		public string Response { get; private set; }
	}

	public class Notification : Component
	{
		Balloon balloon;
		Timer timer;
		bool visible;

		public event BalloonChangedEventHandler BalloonChanged;
		public event ResponseSubmittedEventHandler ResponseSubmitted;

		public string Caption { get; set; }
		public string Text { get; set; }
		// Seconds before the balloon hides itself; 0 keeps it up.
		public int InitialDuration { get; set; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (value == visible)
					return;
				visible = value;
				if (value)
					ShowBalloon();
				else
				{
					timer.Stop();
					balloon.Hide();
				}
				if (BalloonChanged != null)
					BalloonChanged(this, new BalloonChangedEventArgs(value));
			}
		}

		void ShowBalloon()
		{
			if (balloon == null)
			{
				balloon = new Balloon();
				balloon.CloseButton.Click += delegate
				{
					if (ResponseSubmitted != null)
						ResponseSubmitted(this, new ResponseSubmittedEventArgs("cmdClose=Zamknij"));
				};
				balloon.FormClosing += delegate(object s, FormClosingEventArgs e)
				{
					e.Cancel = e.CloseReason == CloseReason.UserClosing;
					Visible = false;
				};
				timer = new Timer();
				timer.Tick += delegate { Visible = false; };
			}
			balloon.CaptionLabel.Text = Caption;
			string text = Regex.Replace(Text ?? "", "<(br|hr)[^>]*>", "\n", RegexOptions.IgnoreCase);
			balloon.TextLabel.Text = Regex.Replace(text, "<[^>]*>", "").Trim();
			Form owner = Form.ActiveForm ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
			if (owner != null && owner != balloon)
				balloon.Location = new Point(owner.Left + Math.Max(0, (owner.Width - balloon.Width) / 2), owner.Top + 30);
			balloon.Show();
			if (InitialDuration > 0)
			{
				timer.Interval = InitialDuration * 1000;
				timer.Start();
			}
		}

		class Balloon : Form
		{
			public readonly Label CaptionLabel = new Label();
			public readonly Label TextLabel = new Label();
			public readonly Button CloseButton = new Button();

			public Balloon()
			{
				FormBorderStyle = FormBorderStyle.FixedToolWindow;
				ShowInTaskbar = false;
				TopMost = true;
				StartPosition = FormStartPosition.Manual;
				ClientSize = new Size(220, 110);
				CaptionLabel.Dock = DockStyle.Top;
				CaptionLabel.Font = new Font(Font, FontStyle.Bold);
				TextLabel.Dock = DockStyle.Fill;
				CloseButton.Text = "Zamknij";
				CloseButton.Dock = DockStyle.Bottom;
				Controls.Add(TextLabel);
				Controls.Add(CaptionLabel);
				Controls.Add(CloseButton);
			}

			protected override bool ShowWithoutActivation
			{
				get { return true; }
			}
		}
	}
}
