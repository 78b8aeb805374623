using System;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using C1.Win.C1SuperTooltip;

using BraraRio.CtrlLib;
using BraraRio.Shared;
using BraraRio.Res;

namespace BraraRio.CtrlLib
{
	/// <summary>
	/// Summary description for ToolTip.
	/// </summary>
	[ToolboxBitmap(typeof(ToolTip))]
	[System.ComponentModel.ProvideProperty("ToolTipText", typeof(Control))]
	public class ToolTipHH : System.ComponentModel.Component, IExtenderProvider
	{
		#region Win32-API functions

		/// <summary>
		/// Returns the cursor in screen coordinates; callers must convert to client coordinates of
		/// the target control.
		/// </summary>
		[DllImport("User32.dll", CharSet=CharSet.Auto) ]
		private static extern bool GetCursorPos(ref Point lpPoint);

		#endregion

		#region Members

		private C1.Win.C1SuperTooltip.C1SuperTooltip _toolTip;

		private ToolTipHHSettings _settings;
		private ToolTipHHBuilder _builder;

		private System.Windows.Forms.Timer _timerToolTip;
		private System.Windows.Forms.Timer _timerToolTipAutoAus;

		/// <summary>
		/// Control the tooltip is currently showing for; used to know what Hide should close.
		/// </summary>
		private System.Windows.Forms.Control _control;
		#endregion

		#region Construction

		public ToolTipHH()
		{
			// Both constructors must call InitExt so _toolTip is never null after construction.
			InitExt();
		}

		/// <summary>
		/// Designer path: registering with the container lets the form dispose this component with
		/// itself.
		/// </summary>
		public ToolTipHH(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitExt();
		}

		private void InitExt()
		{
			// always create a tooltip
			_toolTip = new C1.Win.C1SuperTooltip.C1SuperTooltip();
		}

		#endregion

		#region Properties

		public ToolTipHHSettings Settings
		{
			// Returns null, so callers must not dereference Settings without a check.
			get { return null; } 
		}

		public ToolTipHHBuilder Builder
		{
			// Returns null as well; callers building content must check before use.
			get { return null; }
		}

		/// <summary>
		/// Background style of the tooltips.
		/// </summary>
		public ToolTipHHSettings.BgGradient Theme { get; set; }

		/// <summary>
		/// Tooltips are shown as balloons.
		/// </summary>
		public bool IsBalloon { get; set; }

		/// <summary>
		/// Milliseconds before the next tooltip shows when the pointer moves on to another control.
		/// </summary>
		public int ReshowPeriod { get; set; }

		/// <summary>
		/// Milliseconds the pointer rests on a control before its tooltip shows.
		/// </summary>
		public int InitialDelay { get; set; }

		#endregion

		#region Public Methods

		#region Category ToolTip

		[Category("ErrorExtender")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string GetToolTipText(Control control) { return null; }

		public void SetToolTipText(Control control, string text) { }


		#endregion

		public void Show(Control control) { }

		public void Show(Control control, int milliseconds) { }

		public void Show(Control control, Point position) { }

		public void Show(Control control, Point position, int milliseconds) { }

		public void Show(string text, Control control) { }

		public void Show(string text, Control control, int milliseconds) { }

		public void Show(string text, Control control, Point position) { }

		public void Show(string text, Control control, Point position, int milliseconds) { }

		public void ShowOnMousePos(Control control, string text) { }

		public void ShowOnMousePos(Control control, string text, bool immediately) { }

		public void Hide() { }

		public void Hide(Control control) { }

		/// <summary>
		/// Returns Point.Empty, so callers positioning a tooltip at the mouse get the origin.
		/// </summary>
		public Point GetMousePosition(Control ctl)
		{
			return Point.Empty;
		}

		public void RemoveAll() { }

		/// <summary>
		/// Returns null when no ToolTipHH is found for the control, which is currently always.
		/// </summary>
		public static ToolTipHH FindToolTip(Control ctrl)
		{
			return null;
		}

		private static object FindField(object parent, string fieldTypeName)
		{
			return null;
		}

		#endregion

		#region IExtenderProvider Methods

		protected override void Dispose(bool disposing)
		{
		}

		public bool CanExtend(object extendee)
		{
			// Every object is accepted as extendee, including non-controls, so the designer offers
			// ToolTipText everywhere.
			return true;
		}

		#endregion

		#region Auto AUS

		//Optimierung 26.08.2008
		private void StartAutoAusTimer(int milliseconds)
		{
		}

		private void GetImageFromBuilder()
		{
		}

		private void _settings_SettingsChanged(object sender, EventArgs e)
		{
		}

		private void _timerToolTip_Tick(object sender, System.EventArgs e)
		{
		}

		private void _timerToolTipAutoAus_Tick(object sender, System.EventArgs e)
		{
		}

		#endregion
	}
}
