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
		/// Created lazily elsewhere if at all; stays null here, so paint code must cope with no
		/// visual styles renderer.
		/// </summary>
		private VisualStyleRenderer _renderer;
		/// <summary>
		/// Timer is created with the control but never started or wired here; any repeat-while-held
		/// logic must subscribe timer_Tick itself.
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
		}

		#endregion

		#region Implementations

		#region Event Handlers

		protected override void OnPaint(PaintEventArgs e)
		{
		}

		protected override void OnSizeChanged(EventArgs e)
		{
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
		}

		protected override void OnMouseEnter(EventArgs e)
		{
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
		}

		protected override void OnMouseLeave(EventArgs e)
		{
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
		}

		#endregion

		#region Private/Protected Helpers

		/// <summary>
		/// Both rectangles are currently empty, so hit-testing against them never matches a point.
		/// </summary>
		private Rectangle UpRect
		{ get { return Rectangle.Empty; } }

		private Rectangle DownRect
		{ get { return Rectangle.Empty; } }

		#endregion

		#region Misc

		private void timer_Tick(object sender, EventArgs e)
		{
		}

		#endregion

		#endregion
	}
}
