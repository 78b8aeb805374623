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

		/// <summary>
		/// Text, der nach der Verzögerung von ShowOnMousePos gezeigt wird.
		/// </summary>
		private string _pendingText;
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
			_builder = new ToolTipHHBuilder(this);
			_timerToolTip = new System.Windows.Forms.Timer();
			_timerToolTip.Tick += _timerToolTip_Tick;
			_timerToolTipAutoAus = new System.Windows.Forms.Timer();
			_timerToolTipAutoAus.Tick += _timerToolTipAutoAus_Tick;
			_settings = ToolTipHHSettings.DefaultSettings;
			_settings.SettingsChanged += _settings_SettingsChanged;
			_settings_SettingsChanged(_settings, EventArgs.Empty);
		}

		#endregion

		#region Properties

		public ToolTipHHSettings Settings
		{
			get { return _settings; } 
		}

		public ToolTipHHBuilder Builder
		{
			get { return _builder; }
		}

		/// <summary>
		/// Background style of the tooltips.
		/// </summary>
		public ToolTipHHSettings.BgGradient Theme { get; set; }

		/// <summary>
		/// Tooltips are shown as balloons.
		/// </summary>
		public bool IsBalloon
		{
			get { return _toolTip.IsBalloon; }
			set { _toolTip.IsBalloon = value; }
		}

		/// <summary>
		/// Milliseconds before the next tooltip shows when the pointer moves on to another control.
		/// </summary>
		public int ReshowPeriod { get; set; }

		/// <summary>
		/// Milliseconds the pointer rests on a control before its tooltip shows.
		/// </summary>
		public int InitialDelay
		{
			get { return _toolTip.InitialDelay; }
			set { _toolTip.InitialDelay = value; }
		}

		#endregion

		#region Public Methods

		#region Category ToolTip

		[Category("ErrorExtender")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string GetToolTipText(Control control) { return _toolTip.GetToolTip(control); }

		/// <summary>
		/// Der Text (HTML, z.B. vom Builder) erscheint, wenn die Maus auf dem Control verweilt.
		/// </summary>
		public void SetToolTipText(Control control, string text) { _toolTip.SetToolTip(control, text); }


		#endregion

		public void Show(Control control) { Show(GetToolTipText(control), control); }

		public void Show(Control control, int milliseconds) { Show(GetToolTipText(control), control, milliseconds); }

		public void Show(Control control, Point position) { Show(GetToolTipText(control), control, position); }

		public void Show(Control control, Point position, int milliseconds) { Show(GetToolTipText(control), control, position, milliseconds); }

		public void Show(string text, Control control) { Show(text, control, _settings.AutoPopDelay); }

		/// <summary>
		/// Ohne Position erscheint der Tooltip unter dem Control.
		/// </summary>
		public void Show(string text, Control control, int milliseconds) { Show(text, control, new Point(0, control.Height), milliseconds); }

		public void Show(string text, Control control, Point position) { Show(text, control, position, _settings.AutoPopDelay); }

		/// <summary>
		/// Zeigt den Text an der Position (Client-Koordinaten des Controls); nach milliseconds (> 0) wird er ausgeblendet.
		/// </summary>
		public void Show(string text, Control control, Point position, int milliseconds)
		{
			_timerToolTip.Stop();
			GetImageFromBuilder();
			_control = control;
			_toolTip.Show(text, control, position);
			StartAutoAusTimer(milliseconds);
		}

		public void ShowOnMousePos(Control control, string text) { ShowOnMousePos(control, text, false); }

		/// <summary>
		/// Zeigt den Text an der Mausposition, sofort oder nach InitialDelay.
		/// </summary>
		public void ShowOnMousePos(Control control, string text, bool immediately)
		{
			_control = control;
			_pendingText = text;
			if (immediately)
				_timerToolTip_Tick(this, EventArgs.Empty);
			else
			{
				_timerToolTip.Interval = Math.Max(1, InitialDelay);
				_timerToolTip.Start();
			}
		}

		public void Hide()
		{
			_timerToolTip.Stop();
			_timerToolTipAutoAus.Stop();
			_toolTip.Hide();
			_control = null;
		}

		public void Hide(Control control)
		{
			if (control == _control)
				Hide();
		}

		/// <summary>
		/// Mausposition in Client-Koordinaten des Controls.
		/// </summary>
		public Point GetMousePosition(Control ctl)
		{
			return ctl.PointToClient(Control.MousePosition);
		}

		public void RemoveAll()
		{
			Hide();
			_toolTip.RemoveAll();
		}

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
			if (disposing)
			{
				_settings.SettingsChanged -= _settings_SettingsChanged;
				_timerToolTip.Dispose();
				_timerToolTipAutoAus.Dispose();
				_toolTip.Dispose();
			}
			base.Dispose(disposing);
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
			_timerToolTipAutoAus.Stop();
			if (milliseconds > 0)
			{
				_timerToolTipAutoAus.Interval = milliseconds;
				_timerToolTipAutoAus.Start();
			}
		}

		/// <summary>
		/// Die Bilder, die der Builder in die Texte eingesetzt hat, an den Tooltip geben.
		/// </summary>
		private void GetImageFromBuilder()
		{
			_toolTip.Images = _builder.ImageList;
		}

		private void _settings_SettingsChanged(object sender, EventArgs e)
		{
			_toolTip.IsBalloon = _settings.IsBalloon;
			_toolTip.AutoPopDelay = _settings.AutoPopDelay;
			if (_settings.InitialDelay > 0)
				_toolTip.InitialDelay = _settings.InitialDelay;
		}

		private void _timerToolTip_Tick(object sender, System.EventArgs e)
		{
			_timerToolTip.Stop();
			if (_control != null)
				Show(_pendingText, _control, GetMousePosition(_control) + new Size(0, 20));
		}

		private void _timerToolTipAutoAus_Tick(object sender, System.EventArgs e)
		{
			Hide();
		}

		#endregion
	}
}
