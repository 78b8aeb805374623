/*
 * Adds a server picker to a ButtonControl. Its button opens a modal ucServerbox dialog seeded with
 * ServerType and the current EnterValue, and on OK the chosen server replaces EnterValue. Changes
 * to the base control's text are forwarded through this class's own TextChanged event, with this
 * control as the sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace BraraRio.CtrlLib
{
    [ToolboxItem( true )]
    [ToolboxBitmap( typeof( Serverbox ) )]
    public class Serverbox : ButtonControl
    {
        #region Private Fields

        private ServerType _serverType;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Serverbox control.
        /// </summary>
        public Serverbox()
            : base()
        {
            // The handler re-raises the change through the TextChanged declared here, which hides
            // the base event.
            base.TextChanged += textbox_TextChanged;
        }

        #endregion Constructors

        #region Public Events

        /// <summary>
        /// Occurs when the Text property value changes.
        /// </summary>
        public new event EventHandler TextChanged;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Gets or sets ServerType for showing in Available Servers.
        /// </summary>
        [Category( "Appearance" )]
        [Description( "Servertyp der zur Auswahl angeboten wird." )]
        public ServerType ServerType
        {
            get { return _serverType; }
            set { _serverType = value; }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Occurs when the control button is clicked.
        /// </summary>
        protected override void OnButtonClick()
        {
            using( ucServerbox ucbox = new ucServerbox() )
            {
                ucbox.ServerType = this.ServerType;
                ucbox.Server = base.EnterValue;
                if( UiUtils.ShowModalDlg( "Server auswählen", ucbox, base.FindForm() ) == DialogResult.OK )
                {
                    // The selection is read from the Tag of the dialog's second child, which must
                    // be this library's Button; otherwise the cast yields null and reading Tag
                    // throws.
                    var serverControl = ucbox.Controls[1] as Button;
                    // Convert.ToString turns a null Tag into an empty string.
                    this.EnterValue = Convert.ToString( serverControl.Tag );
                }
            }
        }

        #endregion Protected Methods

        private void textbox_TextChanged( object sender, EventArgs e )
        {
            // Subscribers receive null event args.
            if( this.TextChanged != null )
                this.TextChanged( this, null );
        }
    }
}
