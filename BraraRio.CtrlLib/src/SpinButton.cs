using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using BraraRio.Res;

namespace BraraRio.CtrlLib
{
	/// <summary>
	/// Summary description for SpinButton.
	/// </summary>
	[ToolboxBitmap(typeof(SpinButton))]	//	In der Toolbox mit SpinButton.bmp
	public class SpinButton : System.Windows.Forms.Control
	{
		#region Ereignisse

		/// <summary>
		/// Tritt auf, wenn der Button Up Geklickt wird
		/// </summary>
		public event System.EventHandler UpButton;
		/// <summary>
		/// Tritt auf, wenn der Button Down Geklickt wird
		/// </summary>
		public event System.EventHandler DownButton;

		#endregion

		#region Private Fields

		/// <summary>
		/// Created on the first paint when visual styles are on; otherwise the arrows are drawn plainly.
		/// </summary>
		private VisualStyleRenderer _renderer;
		/// <summary>
		/// Wiederholt den gedrückten Pfeil, solange die Maustaste gehalten wird.
		/// </summary>
		private Timer _timer = new Timer();

		/// <summary>
		/// Hot and pressed state is tracked separately for each half so only one arrow can look
		/// pressed at a time.
		/// </summary>
		private bool _isHotUp;
		private bool _isPressedUp;

		private bool _isHotDown;
		private bool _isPressedDown;

		#endregion

		#region Constructors

		public SpinButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			Width = 16;
			Height = 20;
			_timer.Interval = 100;
			_timer.Tick += timer_Tick;
		}

		#endregion

		#region Implementations

		#region Event Handlers

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Application.RenderWithVisualStyles)
			{
				if (_renderer == null)
					_renderer = new VisualStyleRenderer(VisualStyleElement.Spin.Up.Normal);
				_renderer.SetParameters(!Enabled ? VisualStyleElement.Spin.Up.Disabled : _isPressedUp ? VisualStyleElement.Spin.Up.Pressed : _isHotUp ? VisualStyleElement.Spin.Up.Hot : VisualStyleElement.Spin.Up.Normal);
				_renderer.DrawBackground(e.Graphics, UpRect);
				_renderer.SetParameters(!Enabled ? VisualStyleElement.Spin.Down.Disabled : _isPressedDown ? VisualStyleElement.Spin.Down.Pressed : _isHotDown ? VisualStyleElement.Spin.Down.Hot : VisualStyleElement.Spin.Down.Normal);
				_renderer.DrawBackground(e.Graphics, DownRect);
			}
			else
			{
				ControlPaint.DrawScrollButton(e.Graphics, UpRect, ScrollButton.Up, !Enabled ? ButtonState.Inactive : _isPressedUp ? ButtonState.Pushed : ButtonState.Normal);
				ControlPaint.DrawScrollButton(e.Graphics, DownRect, ScrollButton.Down, !Enabled ? ButtonState.Inactive : _isPressedDown ? ButtonState.Pushed : ButtonState.Normal);
			}
			base.OnPaint(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			Invalidate();
			base.OnSizeChanged(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			// Gesperrt: kein Hover- oder Druckzustand, keine Wiederholung.
			if (!Enabled)
			{
				_timer.Stop();
				_isHotUp = _isHotDown = _isPressedUp = _isPressedDown = false;
			}
			Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			_isHotUp = UpRect.Contains(e.Location);
			_isHotDown = DownRect.Contains(e.Location);
			Invalidate();
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_isHotUp = _isHotDown = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Die linke Maustaste auf einem Pfeil löst dessen Ereignis aus und startet die Wiederholung.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				_isPressedUp = UpRect.Contains(e.Location);
				_isPressedDown = !_isPressedUp && DownRect.Contains(e.Location);
				timer_Tick(this, EventArgs.Empty);
				_timer.Interval = 400;
				_timer.Start();
				Invalidate();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			_timer.Stop();
			_isPressedUp = _isPressedDown = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		#endregion

		#region Private/Protected Helpers

		/// <summary>
		/// Obere und untere Hälfte der Fläche.
		/// </summary>
		private Rectangle UpRect
		{ get { return new Rectangle(0, 0, Width, Height / 2); } }

		private Rectangle DownRect
		{ get { return new Rectangle(0, Height / 2, Width, Height - Height / 2); } }

		#endregion

		#region Misc

		private void timer_Tick(object sender, EventArgs e)
		{
			// Nach der ersten Verzögerung schneller wiederholen.
			if (sender == _timer)
				_timer.Interval = 100;
			if (_isPressedUp && UpButton != null)
				UpButton(this, EventArgs.Empty);
			else if (_isPressedDown && DownButton != null)
				DownButton(this, EventArgs.Empty);
		}

		#endregion

		#endregion
	}
}
