using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
	/// <summary>
	/// Adds a design-time Buttons property to every Control on the same form. At run time this
	/// becomes the GetButtons and SetButtons pair.
	/// </summary>
	[ProvideProperty("Buttons", typeof(System.Windows.Forms.Control))]
	[ToolboxBitmap(typeof(System.Windows.Forms.Button))]
	public class ButtonExtender : Component, IExtenderProvider
	{
		#region Delegates
		/// <summary>
		/// Reports clicks on any button attached by this extender.
		/// </summary>
		public event ButtonExtenderEventHandler ButtonClick;
		#endregion
		#region Fields
		/// <summary>
		/// Container passed to the constructor, if any; null when the parameterless constructor is
		/// used.
		/// </summary>
		private System.ComponentModel.IContainer _container = null;
		/// <summary>
		/// Maps each extended control to its button collection.
		/// </summary>
		private Hashtable _extendeeList;
		/// <summary>
		/// Button height in pixels, 23 by default.
		/// </summary>
		private int _buttonHeight = 23;
		private int _buttonWidth;
		/// <summary>
		/// Distance in pixels between the control's right edge and the first button column, 14 by
		/// default. No range check is made, so negative values are accepted.
		/// </summary>
		private int _padding = 14;
		#endregion

		/// <summary>
		/// Determines whether the specified Control can be extended.
		/// </summary>
		/// <param name="extendee">Control to determine whether it can be extended.</param>
		/// <returns>Whether the specified Control can be extended.</returns>
		public bool CanExtend(object extendee)
        {
			// Accepts every object, so the designer offers the Buttons property on every control.
			return true;
        }

		#region «Constructors»
		/// <summary>
		/// Initializes a new instance of the ButtonExtender class with the specified container.
		/// </summary>
		/// <param name="container">A container which implements IContainer.</param>
		public ButtonExtender(IContainer container)
			: this()
        {
			_container = container;
			if (container != null)
				container.Add(this);
        }

		/// <summary>
		/// Initializes a new instance of the ButtonExtender class.
		/// </summary>
		public ButtonExtender()
        {
			_extendeeList = new Hashtable();
			_buttonWidth = 23;
        }
		#endregion
		#region «Properties»
		/// <summary>
		/// Abstand des rechten Controlrandes zur rechten Schaltfläche
		/// der ersten Spalte.
		/// </summary>
		[Description("Abstand der Schaltflächen in der ersten Spalte zum rechten Rand des Controls.")]
		public int Padding
		{
			get
            {
				return _padding;
            }
			set
            {
				_padding = value;
            }
        }
		#endregion
		#region Buttons
        /// <summary>
        /// Designer counterpart of GetButtons, used when form code is deserialized.
        /// </summary>
        public void SetButtons(Control extendee , ButtonCollection buts)
        {
			ButtonCollection own = GetButtons(extendee);
			if (buts == own)
				return;
			own.Clear();
			if (buts != null)
				foreach (Button but in new ArrayList(buts))
					own.Add(but);
        }
		/// <summary>
		/// Content serialization makes the designer write the collection's items instead of
		/// replacing the collection object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("ButtonExtender")]
		public ButtonCollection GetButtons(Control extendee)
        {
			// Every control gets its own collection on first use.
			if (!_extendeeList.ContainsKey(extendee))
				CreateNewButtonCollection(extendee);
			return (ButtonCollection)_extendeeList[extendee];
        }
		private Control GetExtendeeParent(Control extendee)
        {
			return extendee.Parent;
        }
		/// <summary>
		/// Reverse lookup from a collection to the control it is attached to.
		/// </summary>
		private Control GetButtonsExtendee(ButtonCollection buts)
        {
			foreach (DictionaryEntry de in _extendeeList)
				if (de.Value == buts)
					return (Control)de.Key;
			return null;
        }
		private void CreateNewButtonCollection(Control extendee)
        {
			ButtonCollection buts = new ButtonCollection();
			buts.ButtonAdded += buts_ButtonAdded;
			buts.ButtonUpdated += buts_ButtonUpdated;
			buts.ButtonRemoved += buts_ButtonRemoved;
			buts.Cleared += buts_Cleared;
			_extendeeList[extendee] = buts;
			extendee.HandleDestroyed += extendee_HandleDestroyed;
			extendee.VisibleChanged += extendee_VisibleChanged;
			extendee.EnabledChanged += extendee_EnabledChanged;
			extendee.Move += extendee_Move;
			extendee.HandleCreated += extendee_HandleCreated;
			extendee.Resize += extendee_Resize;
        }
        private void ConfigurateButton (Button button)
        {
			button.Size = new Size(_buttonWidth, _buttonHeight);
			if (button.Image != null)
				button.ImageAlign = ContentAlignment.MiddleCenter;
			button.Click -= Button_Click;
			button.Click += Button_Click;
        }
		/// <summary>
		/// Tab indexes for the attached buttons, starting from the given value.
		/// </summary>
		private void ValidateTabIndexes(ButtonCollection buts , int tabIndex)
        {
			foreach (Button but in buts)
				but.TabIndex = tabIndex++;
        }
		/// <summary>
		/// Positions buttons relative to the extendee; runs after moves and resizes. They stand in
		/// columns right of the extendee, _padding away, each column as high as the extendee allows.
		/// </summary>
		private void ValidateButtonPositions(ButtonCollection buts ,Control extendee)
        {
			Control parent = GetExtendeeParent(extendee);
			if (parent == null)
				return;
			int x = extendee.Right + _padding;
			int y = extendee.Top;
			foreach (Button but in buts)
			{
				if (but.Parent != parent)
					parent.Controls.Add(but);
				if (y > extendee.Top && y + but.Height > extendee.Bottom)
				{
					x += but.Width + 2;
					y = extendee.Top;
				}
				but.Location = new Point(x, y);
				but.Visible = extendee.Visible;
				y += but.Height + 2;
			}
        }
		#endregion
		#region «Collectionevents»
		/// <summary>
		/// called when one button is added.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buts_ButtonAdded(object sender ,ButtonCollectionEventArgs e)
		{
			ButtonCollection buts = (ButtonCollection)sender;
			Control extendee = GetButtonsExtendee(buts);
			ConfigurateButton(e.Button);
			ValidateButtonPositions(buts, extendee);
			ValidateTabIndexes(buts, extendee.TabIndex + 1);
		}
		/// <summary>
		/// Receives the old name in its event arguments so a renamed button can be re-keyed.
		/// </summary>
		private void buts_ButtonUpdated(object sender ,ButtonCollectionEventArgs e)
		{
			buts_ButtonAdded(sender, e);
		}
		private void buts_ButtonRemoved(object sender ,ButtonCollectionEventArgs e)
		{
			e.Button.Click -= Button_Click;
			if (e.Button.Parent != null)
				e.Button.Parent.Controls.Remove(e.Button);
		}
		private void buts_Cleared(object sender , EventArgs e)
		{
			ButtonCollection buts = (ButtonCollection)sender;
			ValidateButtonPositions(buts, GetButtonsExtendee(buts));
		}
		#endregion
		#region «Controlevents»
		/// <summary>
		/// called when the extended control gets destroyed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void extendee_HandleDestroyed(object sender , EventArgs e)
        {
			Control extendee = (Control)sender;
			if (!extendee.IsDisposed && !extendee.Disposing)
				return;
			// The buttons go with the control.
			ButtonCollection buts = (ButtonCollection)_extendeeList[extendee];
			foreach (Button but in new ArrayList(buts))
				but.Dispose();
			_extendeeList.Remove(extendee);
        }
		/// <summary>
		/// called when the extendee's visible status changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void extendee_VisibleChanged(object sender , EventArgs e)
		{
			Control extendee = (Control)sender;
			foreach (Button but in (ButtonCollection)_extendeeList[extendee])
				but.Visible = extendee.Visible;
		}
		/// <summary>
		/// Keeps the attached buttons' enabled state in line with the extendee.
		/// </summary>
		private void extendee_EnabledChanged(object sender , EventArgs e)
		{
			Control extendee = (Control)sender;
			foreach (Button but in (ButtonCollection)_extendeeList[extendee])
				but.Enabled = extendee.Enabled;
		}
		/// <summary>
		/// Attached buttons must follow the extendee when it moves.
		/// </summary>
		private void extendee_Move(object sender , EventArgs e)
		{
			ValidateButtonPositions((ButtonCollection)_extendeeList[sender], (Control)sender);
		}
		/// <summary>
		/// Runs when the extendee's window handle is created.
		/// </summary>
		private void extendee_HandleCreated(object sender , EventArgs e)
        {
			ValidateButtonPositions((ButtonCollection)_extendeeList[sender], (Control)sender);
        }
		/// <summary>
		/// called when the extendee control gets resized.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void extendee_Resize(object sender , EventArgs e)
        {
			ValidateButtonPositions((ButtonCollection)_extendeeList[sender], (Control)sender);
        }
		#endregion
		#region «Buttonevents»
		/// <summary>
		/// Event handler for a button's click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Button_Click(object sender , EventArgs e)
		{
			if (ButtonClick != null)
				ButtonClick(sender, e);
		}
		#endregion
	}
}
