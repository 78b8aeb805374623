/*
 * A borderless, topmost window that slides up from the bottom-right corner of the primary screen's
 * working area, stays a while and slides back down. One WinForms timer and the state field drive
 * it: Show sets the texts and the pixel step per tick and starts the timer, and Timer_Tick moves
 * through Appearing, Visible and Disappearing, resizing the window through SetHeight. Mouse enter
 * and leave set a flag that can hold the window visible or make it rise again. OnPaint draws the
 * title, message and close mark at fixed positions, and OnMouseUp maps a click to one of those
 * areas and raises the matching event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.ApplicationBasics.StartForm
{
	/// <summary>
	/// Pop-up above the task bar (bottom right of the screen) showing a title and a message: it rises
	/// in timeToShow ms, stays timeToStay ms and sinks in timeToHide ms. Title, message and close mark
	/// can be clicked.
	/// </summary>
	public class TaskbarNotifier : Form
	{
		public event EventHandler CloseClick;
		public event EventHandler ContentClick;
		public event EventHandler TitleClick;

		/// <summary>
		/// In Hidden the timer is meant to be off, and any tick that arrives in that state stops
		/// it.
		/// </summary>
		public enum TaskbarStates { Hidden, Appearing, Visible, Disappearing }

		/// <summary>
		/// Height in pixels at full extent; painting and ContentRectangle always use this value,
		/// not the current height.
		/// </summary>
		private const int FullHeight = 110;
		/// <summary>
		/// Tick interval in ms while rising or sinking; the step sizes are pixels per tick of this
		/// length.
		/// </summary>
		private const int TimerStep = 10;
		private readonly Timer _timer = new Timer();
		private TaskbarStates _state = TaskbarStates.Hidden;
		private string _title = "";
		private string _content = "";
		private int _timeToStay;
		private int _step;
		private int _showStep;
		private int _hideStep;
		/// <summary>
		/// Set by OnMouseEnter and cleared by OnMouseLeave; read by the timer and by the painting.
		/// </summary>
		private bool _mouseOver;

		public TaskbarNotifier()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			TopMost = true;
			Size = new Size(260, FullHeight);
			BorderColor = SystemColors.WindowFrame;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
			_timer.Tick += Timer_Tick;
		}

		public System.Drawing.Color BorderColor { get; set; }
		public bool CloseClickable { get; set; }
		public bool ContentClickable { get; set; }
		public bool EnableSelectionRectangle { get; set; }
		public bool KeepVisibleOnMousOver { get; set; }
		public bool ReShowOnMouseOver { get; set; }

		public string ContentText
		{
			get { return _content; }
		}

		/// <summary>
		/// Returning true lets the pop-up appear without taking the focus from the active window.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// Shows the pop-up with this title and message.
		/// </summary>
		public void Show(string title, string content, int timeToShow, int timeToStay, int timeToHide)
		{
			_title = title ?? "";
			_content = content ?? "";
			_timeToStay = timeToStay;
			// Pixels per tick so that full height is reached in about timeToShow ms. For example,
			// 500 ms gives 1100 / 500 = 2 px per 10 ms. Times under 10 ms reach full height in one
			// tick, and times above 1100 ms fall to the minimum of 1 px, so a rise never takes
			// more than about 110 ticks.
			_showStep = Math.Max(1, FullHeight * TimerStep / Math.Max(TimerStep, timeToShow));
			_hideStep = Math.Max(1, FullHeight * TimerStep / Math.Max(TimerStep, timeToHide));

			// Only a hidden pop-up is reset to height 0 and shown; calling Show while it is
			// rising, visible or sinking keeps its current height and rises from there with the
			// new text.
			if (_state == TaskbarStates.Hidden)
			{
				SetHeight(0);
				base.Show();
			}
			Invalidate();
			_state = TaskbarStates.Appearing;
			_timer.Interval = TimerStep;
			_timer.Start();
		}

		/// <summary>
		/// Hides the pop-up at once.
		/// </summary>
		public new void Hide()
		{
			_timer.Stop();
			_state = TaskbarStates.Hidden;
			base.Hide();
		}

		/// <summary>
		/// Keeps the bottom edge 2 px above the bottom of the working area and the right edge 2 px
		/// left of its right side, so a greater height moves the top upward; the height is clamped
		/// to at least 1.
		/// </summary>
		private void SetHeight(int height)
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			Bounds = new Rectangle(area.Right - Width - 2, area.Bottom - height - 2, Width, Math.Max(height, 1));
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			switch (_state)
			{
				case TaskbarStates.Appearing:
					// Grows by the step but not past FullHeight, then switches to Visible and uses
					// the stay time as the next interval, so the next tick ends the stay.
					_step = Math.Min(FullHeight, Height + _showStep);
					SetHeight(_step);
					if (_step >= FullHeight)
					{
						_state = TaskbarStates.Visible;
						_timer.Interval = Math.Max(1, _timeToStay);
					}
					break;
				// While the mouse is over the window and KeepVisibleOnMousOver is set, each tick
				// after the stay does nothing, so the window stays until the mouse leaves.
				case TaskbarStates.Visible:
					if (KeepVisibleOnMousOver && _mouseOver)
						break;
					_state = TaskbarStates.Disappearing;
					_timer.Interval = TimerStep;
					break;
				case TaskbarStates.Disappearing:
					// A mouse over a sinking window with ReShowOnMouseOver set turns it back to
					// rising from its current height, at the same 10 ms interval.
					if (ReShowOnMouseOver && _mouseOver)
					{
						_state = TaskbarStates.Appearing;
						break;
					}
					_step = Height - _hideStep;
					// At 1 px or less the window is hidden instead of resized, which also stops
					// the timer.
					if (_step <= 1)
						Hide();
					else
						SetHeight(_step);
					break;
				default:
					_timer.Stop();
					break;
			}
		}

		/// <summary>
		/// Click and paint areas in client coordinates; they depend on Width only.
		/// </summary>
		private Rectangle CloseRectangle
		{
			get { return new Rectangle(Width - 20, 4, 14, 14); }
		}

		private Rectangle TitleRectangle
		{
			get { return new Rectangle(8, 4, Width - 32, 18); }
		}

		private Rectangle ContentRectangle
		{
			get { return new Rectangle(8, 28, Width - 16, FullHeight - 36); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Pen border = new Pen(BorderColor))
				e.Graphics.DrawRectangle(border, 0, 0, Width - 1, FullHeight - 1);
			using (Font bold = new Font(Font, FontStyle.Bold))
				TextRenderer.DrawText(e.Graphics, _title, bold, TitleRectangle, ForeColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			TextRenderer.DrawText(e.Graphics, _content, Font, ContentRectangle, ForeColor, TextFormatFlags.Left | TextFormatFlags.WordBreak);
			if (CloseClickable)
				using (Pen mark = new Pen(ForeColor, 2))
				{
					Rectangle r = CloseRectangle;
					e.Graphics.DrawLine(mark, r.Left + 3, r.Top + 3, r.Right - 3, r.Bottom - 3);
					e.Graphics.DrawLine(mark, r.Right - 3, r.Top + 3, r.Left + 3, r.Bottom - 3);
				}
			if (EnableSelectionRectangle && _mouseOver && ContentClickable)
				ControlPaint.DrawFocusRectangle(e.Graphics, ContentRectangle);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			_mouseOver = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_mouseOver = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// The close mark is checked first, so a click on it never raises TitleClick; the title
			// area is clickable whatever the flags are.
			if (CloseClickable && CloseRectangle.Contains(e.Location))
			{
				Hide();
				if (CloseClick != null)
					CloseClick(this, EventArgs.Empty);
			}
			else if (TitleRectangle.Contains(e.Location))
			{
				if (TitleClick != null)
					TitleClick(this, EventArgs.Empty);
			}
			else if (ContentClickable && ContentRectangle.Contains(e.Location))
			{
				if (ContentClick != null)
					ContentClick(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The timer belongs to the form and is disposed with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
