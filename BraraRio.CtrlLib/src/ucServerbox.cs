using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Inhalt des Dialogs "Server auswählen" der Serverbox: Eingabefeld für den Server und eine Schaltfläche,
    /// die die Serverliste (frmServer) öffnet. Der gewählte Server steht im Tag der Schaltfläche (Controls[1]).
    /// </summary>
    [ToolboxItem(false)]
    public class ucServerbox : UserControl
    {
        private readonly Textbox _txtServer;
        private readonly Button _btnList;
        private ServerType _serverType;

        public ucServerbox()
        {
            _txtServer = new Textbox { Location = new Point(0, 2), Width = 250 };
            _btnList = new Button { Text = "...", Location = new Point(255, 0), Size = new Size(30, 23) };
            _txtServer.TextChanged += (s, e) => _btnList.Tag = _txtServer.Text;
            _btnList.Click += btnList_Click;
            Controls.Add(_txtServer);
            Controls.Add(_btnList);
            Size = new Size(290, 25);
        }

        /// <summary>
        /// Servertyp, der in der Liste angeboten wird.
        /// </summary>
        public ServerType ServerType
        {
            get { return _serverType; }
            set { _serverType = value; }
        }

        /// <summary>
        /// Der eingegebene bzw. gewählte Server.
        /// </summary>
        public string Server
        {
            get { return _txtServer.Text; }
            set
            {
                _txtServer.Text = value;
                _btnList.Tag = _txtServer.Text;
            }
        }

        private void btnList_Click(object sender, EventArgs e)
        {
            using (frmServer frm = new frmServer())
            {
                frm.ServerType = _serverType;
                frm.Value = Server;
                if (frm.ShowDialog(FindForm()) == DialogResult.OK && frm.Value != null)
                    Server = frm.Value;
            }
        }
    }
}
