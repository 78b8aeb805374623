/*
 * Modal dialog that lists network servers of one kind and returns the chosen name. The constructor
 * only builds the controls, shows a loading label and starts a timer. The first tick, which
 * arrives once the dialog's message loop runs, enumerates servers through the nested Computers
 * class and fills the list view. Computers calls NetServerEnum, copies each returned record into a
 * NetworkComputers value, frees the native buffer, and exposes the results through an indexer and
 * an enumerator. OK stores the chosen name without backslashes in Value and Cancel sets it to
 * null. Set ServerType before the dialog is shown, because the tick reads it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BraraRio.Res;

namespace BraraRio.CtrlLib
{
    partial class frmServer : Form
    {
        #region variable

        /// <summary>
        /// The dialog's result: a server name without backslashes after OK, null after Cancel,
        /// otherwise whatever was assigned through Value.
        /// </summary>
        private string _currentServer;
        /// <summary>
        /// Covers the list while servers are enumerated and is hidden in the first timer tick.
        /// </summary>
        private Label _loadLabel;
        private ServerType _serverType;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lstServers;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Timer tmrMain;
        #endregion variable

        #region Konstruktor
        /// <summary>
        /// Initialisiert eine Instanz des Dialogs zur Serverauswahl
        /// </summary>
        public frmServer()
        {
            InitializeComponent();

            _loadLabel = new Label();
            _loadLabel.Text = "Serverliste wird geladen ...";
            _loadLabel.Location = new Point(20, 20);
            this.Controls.Add(_loadLabel);
            // Added after InitializeComponent, so it is brought to the front to sit above the list
            // view added there.
            _loadLabel.BringToFront();

            Cursor = Cursors.WaitCursor;
            // Enumeration is deferred to the timer so the dialog can appear with its loading label
            // before the network query runs on the UI thread and blocks it.
            tmrMain.Enabled = true;
        }
        #endregion Konstruktor

        #region Klasse Computerauflistung
        private partial class Computers : IEnumerable, IDisposable
        {
            // NetServerEnum und NetApiBufferFree (Netapi32) kommen aus stubs/netapi/NetServerEnum.cs.

            #region Variable

            /// <summary>
            /// Die Variable, die die Liste mit den ermittelten Computer ermittelt
            /// </summary>
            private NetworkComputers[] _computers;

            /// <summary>
            /// Die Variable, die die Fehlerliste ermittelt
            /// </summary>
            private string _lastError;
            #endregion Variable

            #region Struktur SERVER_INFO_101
            /// <summary>
            /// Sequential Unicode layout that mirrors the native level-101 record. Field order and
            /// types must stay as they are, because records are read from the native buffer by this
            /// layout and stepped over by its marshalled size.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            internal struct SERVER_INFO_101
            {
                public Int32 sv101_platform_id;
                public string sv101_name;
                public Int32 sv101_version_major;
                public Int32 sv101_version_minor;
                public Int32 sv101_type;
                public string sv101_comment;
            }
            #endregion Struktur SERVER_INFO_101

            #region Class NetworkComputers
            /// <summary>
            /// Read-only wrapper over one copied record; as a struct, each item handed out by the
            /// indexer or the enumerator is a copy.
            /// </summary>
            public struct NetworkComputers
            {
                #region Variable

                /// <summary>
                /// Die Variable für die Info zum Computer
                /// </summary>
                private SERVER_INFO_101 _computerinfo;
                #endregion Variable

                #region public

                /// <summary>
                /// Initialisiert eine Instanz des NetworkComputers (NetworkComputer) Structrues
                /// </summary>
                /// <param name="info">Gibt die Information zum Server wieder (Server_Info_101)</param>
                internal NetworkComputers(SERVER_INFO_101 info)
                {
                    _computerinfo = info;
                }
                #endregion public

                #region Properties

                /// <summary>
                /// Holt den Name zum Server
                /// </summary>
                public string Name
                {
                    get { return _computerinfo.sv101_name; }
                }

                /// <summary>
                /// Holt den Kommentar(Comment) zum Server
                /// </summary>
                public string Comment
                {
                    get { return _computerinfo.sv101_comment; }
                }

                /// <summary>
                /// Holt die Hauptversion 
                /// </summary>
                public int VersionMajor
                {
                    get { return _computerinfo.sv101_version_major; }
                }

                /// <summary>
                /// Holt die Nebenversion
                /// </summary>
                public int VersionMinor
                {
                    get { return _computerinfo.sv101_version_minor; }
                }
                #endregion Properties
            }
            #endregion Class NetworkComputers

            #region Class ComputerEnumerator

            /// <summary>
            /// Cass ComputerEnumerator (implementiert Systen.Collections.IEnumerator)
            /// </summary>
            public class ComputerEnumerator : IEnumerator
            {
                #region Variable

                /// <summary>
                /// Variable array NetworkComputers
                /// </summary>
                private NetworkComputers[] _aryComputers;

                /// <summary>
                /// Die Variable für den Indexer
                /// </summary>
                private int _indexer;
                #endregion Variable

                #region public

                /// <summary>
                /// Initialisiert eine Instanz der ComputerEnumerator Klasse
                /// </summary>
                /// <param name="networkComputers">Das Array mit diversen Informationen zu den Servern</param>
                internal ComputerEnumerator(NetworkComputers[] networkComputers)
                {
                    _aryComputers = networkComputers;
                    // Starts before the first element, so the first MoveNext lands on index 0.
                    _indexer = -1;
                }

                /// <summary>
                /// Setzt den Indexer für den Server wieder vor das erste Element zurück.
                /// </summary>
                public void Reset()
                {
                    _indexer = -1;
                }
                #endregion public

                #region Properties

                /// <summary>
                /// Holt die Liste der aktuellen Server aus Array
                /// </summary>
                public object Current
                {
                    // Valid only after MoveNext has returned true; before that or past the end the
                    // index is out of range and the array access throws.
                    get { return _aryComputers[_indexer]; }
                }


                #endregion Properties

                #region Methoden

                /// <summary>
                /// Weist den Indexer auf den nächsten Wert im Array 
                /// </summary>
                public bool MoveNext()
                {
                    // Advances first and checks afterwards, so on an empty array the first call
                    // already returns false, and past the end every call keeps returning false.
                    _indexer += 1;
                    if (_indexer >= _aryComputers.Length)
                    {
                        return false;
                    }
                    return true;
                }

                /// <summary>
                /// Löscht das Array.
                /// </summary>
                public void Dispose()
                {
                    // Afterwards Current and MoveNext throw, because the array reference is null.
                    _aryComputers = null;
                }
                #endregion Methoden
            }
            #endregion Class ComputerEnumerator

            #region Konstruktoren

            /// <summary>
            /// Initialisiert eine Instanz der Computers Klasse
            /// </summary>
            public Computers(ServerType serverType, string domain)
            {
                int iEntriesRead;
                int iTotalEntriesRead;
                int iTotalEntriesTemp;
                int serverTypeTemp = 0;
                SERVER_INFO_101 serverinfo = new SERVER_INFO_101();
                int iOuput = 0;
                IntPtr iPointer;
                IntPtr iTempPointer;

                // Each named type maps to its server-type bit mask; any other value asks for the
                // sum 4096 + 524288 = 528384.
                switch (serverType)
                {
                    case ServerType.AppleFileProtocol:
                        serverTypeTemp = 64;
                        break;
                    case ServerType.Novellserver:
                        serverTypeTemp = 128;
                        break;
                    case ServerType.SqlServer:
                        serverTypeTemp = 4;
                        break;
                    case ServerType.TerminalServer:
                        serverTypeTemp = 33554432;
                        break;
                    case ServerType.VMSserver:
                        serverTypeTemp = 2097152;
                        break;
                    default:
                        serverTypeTemp = 4096 + 524288;
                        break;
                }

                // Level 101 asks for SERVER_INFO_101 records. The -1 length lets the API allocate
                // one buffer large enough for all entries. The null first argument queries from
                // the local computer.
                iOuput = NetServerEnum(null, 101, out iPointer, -1, out iEntriesRead,
                       out iTotalEntriesRead, (uint)serverTypeTemp, domain, new IntPtr(0));

                try
                {
                    // Zero means success; any other code is kept as text in LastError and the list
                    // stays empty.
                    if (iOuput == 0)
                    {

                        _computers = new NetworkComputers[iEntriesRead];
                        iTotalEntriesTemp = iEntriesRead;
                        iTempPointer = iPointer;

                        for (int i = 0; i <= iEntriesRead - 1; i++)
                        {
                            // Marshals the record, including both strings, into managed memory, so
                            // the values stay usable after the native buffer is freed below.
                            serverinfo = (SERVER_INFO_101)Marshal.PtrToStructure(iTempPointer, serverinfo.GetType());

                            _computers[i] = new NetworkComputers(serverinfo);
                            // Steps to the next record by the marshalled size of the struct; going
                            // through ToInt64 keeps the arithmetic right for 64-bit pointers.
                            iTempPointer = new IntPtr(iTempPointer.ToInt64() + Marshal.SizeOf(serverinfo));
                        }
                    }
                    else
                    {
                        _lastError = iOuput.ToString();
                        _computers = new NetworkComputers[0];
                    }
                }
                catch (Exception ex)
                {
                    // A failure while reading records discards any entries already copied and
                    // keeps the exception text.
                    _lastError = ex.ToString();
                    _computers = new NetworkComputers[0];
                }
                finally
                {
                    // Runs after success, failure and exception alike, releasing the buffer the
                    // API allocated.
                    NetApiBufferFree(iPointer);
                }
            }

            /// <summary>
            /// Initialisiert eine Instanz der Computers Klasse
            /// </summary>
            public Computers(uint serverType, string domainName)
            {
                int iEntriesRead;
                int iTotalEntriesRead;
                int iTotalEntriesTemp;
                int serverTypeTemp = 0;
                SERVER_INFO_101 serverinfo = new SERVER_INFO_101();
                int iOuput = 0;
                IntPtr iPointer;
                IntPtr iTempPointer;

                // Same enumeration, copy and cleanup as the other constructor, except that the
                // caller's mask is passed unchanged; the int round trip keeps all 32 bits.
                serverTypeTemp = (int)serverType;

                iOuput = NetServerEnum(null, 101, out iPointer, -1, out iEntriesRead,
                       out iTotalEntriesRead, (uint)serverTypeTemp, domainName, new IntPtr(0));

                try
                {
                    if (iOuput == 0)
                    {

                        _computers = new NetworkComputers[iEntriesRead];
                        iTotalEntriesTemp = iEntriesRead;
                        iTempPointer = iPointer;

                        for (int i = 0; i <= iEntriesRead - 1; i++)
                        {
                            serverinfo = (SERVER_INFO_101)Marshal.PtrToStructure(iTempPointer, serverinfo.GetType());

                            _computers[i] = new NetworkComputers(serverinfo);
                            iTempPointer = new IntPtr(iTempPointer.ToInt64() + Marshal.SizeOf(serverinfo));
                        }
                    }
                    else
                    {
                        _lastError = iOuput.ToString();
                        _computers = new NetworkComputers[0];
                    }
                }
                catch (Exception ex)
                {
                    _lastError = ex.ToString();
                    _computers = new NetworkComputers[0];
                }
                finally
                {
                    NetApiBufferFree(iPointer);
                }
            }

            #endregion Konstruktoren

            #region Properties

            /// <summary>
            /// Holt die Anzahl der Computer in der Liste
            /// </summary>
            public int Length
            {
                // Zero when enumeration failed, because the error paths store an empty array.
                get { return _computers.Length; }
            }

            /// <summary>
            /// Holt des Array mit den verschiedenen Servern
            /// </summary>
            /// <param name="item">Die Variable für den Indexer</param>
            /// <returns>Liste von Computern (NetworkComputes)</returns>
            public NetworkComputers this[int item]
            {
                get
                {
                    // Throws for an index outside 0 to Length - 1.
                    return _computers[item];
                }
            }

            /// <summary>
            /// Holt das letzte Error
            /// </summary>
            public string LastError
            {
                // Null after success; otherwise it holds the API return code as text or the
                // exception text.
                get { return _lastError; }
            }
            #endregion Properties

            #region Methoden

            /// <summary>
            /// Holt für die Enummeration
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                // Each call returns a new enumerator over the same array, so several loops can run
                // independently.
                return new ComputerEnumerator(_computers);
            }

            /// <summary>
            /// Löscht das Array
            /// </summary>
            public void Dispose()
            {
                _computers = null;
            }
            #endregion Methoden
        }
        #endregion Klasse Computerauflistung

        #region propperties
        /// <summary>
        /// Holt den aktuellen Wert im Computer-Control
        /// </summary>
        public string Value
        {
            get { return _currentServer; }
            set { _currentServer = value; }
        }

        /// <summary>
        /// Holt den ServerType des Computer-Controls
        /// </summary>
        public ServerType ServerType
        {
            get { return _serverType; }
            set { _serverType = value; }
        }
        #endregion propperties

        #region Ereignisroutinen

        private void tmrMain_Tick(object sender, EventArgs e)
        {
            // Turned off first so that the list is loaded only once.
            tmrMain.Enabled = false;

            SetComputerList(_serverType);
            // Lets pending messages, such as repaints for the filled list, run before the label is
            // hidden.
            Application.DoEvents();

            _loadLabel.Visible = false;

            Cursor = Cursors.Default;

            // Switching TopMost on and off again lifts the dialog above other windows once without
            // leaving it always on top.
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;

            lstServers.Focus();
            // Selecting the first item raises SelectedIndexChanged, which enables OK.
            if (lstServers.Items.Count > 0)
                lstServers.Items[0].Selected = true;

            return;

        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // The selected item takes priority; the focused item is only a fallback.
            if (lstServers.SelectedItems.Count > 0)
            {
                string strPath = lstServers.SelectedItems[0].Text;
                // Strips every backslash, so an item shown as \\NAME yields NAME.
                _currentServer = strPath.Replace(@"\", string.Empty);
            }
            else if (lstServers.FocusedItem != null)
            {
                _currentServer = lstServers.FocusedItem.Text.Replace(@"\", string.Empty);
            }
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            // Clears any earlier value, so callers see null after a cancel.
            _currentServer = null;
        }

        private void lstServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps OK enabled only while an item is selected.
            butOk.Enabled = (lstServers.SelectedItems.Count > 0);
        }

        private void lstServers_DoubleClick(object sender, EventArgs e)
        {
            // PerformClick runs butOk_Click, so the value is stored before the dialog closes.
            butOk.PerformClick();
            Close();
        }
        #endregion Ereignisroutinen

        #region Methoden
        /// <summary>
        /// Setzen der übergebenden Serverart
        /// </summary>
        private void SetComputerList(ServerType type)
        {

            // BeginUpdate and EndUpdate suppress redrawing while the list is rebuilt.
            lstServers.BeginUpdate();
            lstServers.Items.Clear();

            // Passes the enum's numeric value directly as the server-type mask to the uint
            // constructor, so the mapping switch in the ServerType constructor is not applied; a
            // null domain is passed.
            Computers selServers = new Computers((uint)type, null);

            foreach (Computers.NetworkComputers result in selServers)
            {
                ListViewItem serverItem = new ListViewItem(result.Name);
            
                serverItem.SubItems.Add(result.Comment);
                // Sub-items follow the column order Name, Kommentar, Version, Typ; VersionMajor 6
                // and VersionMinor 1 show as "6.1".
                serverItem.SubItems.Add(result.VersionMajor + "." + result.VersionMinor);
                
                // The named types get their own type label and image 0; any other value, including
                // combined masks, is labelled Computer with image 1. Both string forms add the
                // same two leading backslashes.
                switch (type)
                {
                    case ServerType.AppleFileProtocol:
                        serverItem.Text = "\\\\" + result.Name;
                        serverItem.SubItems.Add("AFP-Server");
                        serverItem.ImageIndex = 0;
                        break;
                    case ServerType.Novellserver:
                        serverItem.Text = "\\\\" + result.Name;
                        serverItem.SubItems.Add("Novell-Server");
                        serverItem.ImageIndex = 0;
                        break;
                    case ServerType.SqlServer:
                        serverItem.Text = "\\\\" + result.Name;
                        serverItem.SubItems.Add("SQL-Server");
                        serverItem.ImageIndex = 0;
                        break;
                    case ServerType.TerminalServer:
                        serverItem.Text = "\\\\" + result.Name;
                        serverItem.SubItems.Add("Terminal-Server");
                        serverItem.ImageIndex = 0;
                        break;
                    case ServerType.VMSserver:
                        serverItem.Text = "\\\\" + result.Name;
                        serverItem.SubItems.Add("VMS-Server");
                        serverItem.ImageIndex = 0;
                        break;
                    default:
                        serverItem.Text = @"\\" + result.Name;
                        serverItem.SubItems.Add("Computer");
                        serverItem.ImageIndex = 1;
                        break;
                }
                
                lstServers.Items.Add(serverItem);
            }
            lstServers.EndUpdate();

            if (lstServers.Items.Count == 0)
                lstServers.FocusedItem = new ListViewItem();
        }



        #endregion Methoden

        #region Designer

        /// <summary>
        /// Gibt die verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">true, wenn verwaltete Ressourcen freigegeben werden sollen</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the timer, so disposing it releases the timer together with the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the list view with its four columns, the two buttons and the timer. The buttons'
        /// DialogResult values, together with AcceptButton and CancelButton, let Enter and Esc
        /// close a modal dialog as OK or Cancel; OK starts disabled until an item is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstServers = new System.Windows.Forms.ListView();
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.tmrMain = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lstServers
            // 
            this.lstServers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lstServers.Columns.Add("Name", 160);
            this.lstServers.Columns.Add("Kommentar", 160);
            this.lstServers.Columns.Add("Version", 60);
            this.lstServers.Columns.Add("Typ", 80);
            this.lstServers.FullRowSelect = true;
            this.lstServers.HideSelection = false;
            this.lstServers.Location = new System.Drawing.Point(12, 12);
            this.lstServers.MultiSelect = false;
            this.lstServers.Name = "lstServers";
            this.lstServers.Size = new System.Drawing.Size(480, 300);
            this.lstServers.TabIndex = 0;
            this.lstServers.UseCompatibleStateImageBehavior = false;
            this.lstServers.View = System.Windows.Forms.View.Details;
            this.lstServers.SelectedIndexChanged += new System.EventHandler(this.lstServers_SelectedIndexChanged);
            this.lstServers.DoubleClick += new System.EventHandler(this.lstServers_DoubleClick);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(417, 326);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Abbrechen";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butOk
            // 
            this.butOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Enabled = false;
            this.butOk.Location = new System.Drawing.Point(336, 326);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 23);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // tmrMain
            // 
            this.tmrMain.Interval = 100;
            this.tmrMain.Tick += new System.EventHandler(this.tmrMain_Tick);
            // 
            // frmServer
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(504, 361);
            this.Controls.Add(this.lstServers);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmServer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Server auswählen";
            this.ResumeLayout(false);
        }
        #endregion Designer
    }
}
