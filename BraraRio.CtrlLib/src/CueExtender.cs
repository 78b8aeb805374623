using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Util = System.Drawing.Design.UITypeEditor;
using System.Drawing;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Cue-Extender (System.ComponentModel.IExtenderProvider)
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CueExtender))]
    [ProvideProperty("CueBanner", typeof(Control))]
    public class CueExtender : System.ComponentModel.Component, IExtenderProvider
    {
        #region "Variables"

        /// <summary>
        /// Maps each control to its cue text; created on the first SetCueBanner call, so it stays
        /// null until then.
        /// </summary>
        private System.Collections.Hashtable _extendeeList;

        private struct RECT
        {
            public Int32 left;
            public Int32 top;
            public Int32 right;
            public Int32 bottom;
        }

        /// <summary>
        /// Layout must match the native COMBOBOXINFO, because GetComboBoxInfo fills the fields in
        /// this order and size.
        /// </summary>
        private struct COMBOBOXINFO
        {
            public Int32 cbSize;
            public RECT rcItem;
            public RECT rcButton;
            public Int32 stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndItem;
            public IntPtr hwndList;
        }
        #endregion

        /// <summary>
        /// Alle Objekte können erweitert werden (die Eigenschaft wird nur für Controls bereitgestellt)
        /// </summary>
        public bool CanExtend(Object extendee)
        {
            // Every object is accepted here; the ProvideProperty attribute limits the designer
            // property to controls.
            return true;
        }

        /// <summary>
        /// Initialisiert eine Instanz des CueExtenders
        /// </summary>
        public CueExtender()
        {
        }

        /// <summary>
        /// Initialisiert eine Instanz des CueExtenders und fügt sie dem Container hinzu
        /// </summary>
        /// <param name="container">Der Container, der die Komponente aufnimmt</param>
        public CueExtender(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>
        /// Importieren der benötigeten API-Methode SendMessage
        /// Wird zur Zuordnung eines Cue-Banner-Textes zu einer Eingabezeile verwendet. 
        /// Der Text wird angezeigt, solange in der Eingabezeile kein Text eingetragen wurde.
        /// </summary>
        [DllImport("User32", EntryPoint = "SendMessageA", SetLastError = true, CharSet = CharSet.Auto)]
        static extern int SendMessageA(IntPtr hWnd, uint Msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        [DllImport("User32.dll", EntryPoint = "GetComboBoxInfo")]
        static extern bool GetComboBoxInfo(IntPtr hwndCombo, ref COMBOBOXINFO pcbi);

        /// <summary>
        /// Ruft die Handle des Winforms-Controles ab (nur der Vollständigkeit halber im Zusammenhang mit cCueExtender verwendet).
        /// </summary>
        /// <param name="ctrl">Das Winforms-Control</param>
        /// <returns>Die Hanmdle des Controls</returns>
        private IntPtr GetControlHandle(Control ctrl)
        {
            return ctrl.Handle;
        }
        #region " Cue Provider "

        /// <summary>
        /// Ruft den CueBanner-Text ab, der einer eMail.HelferEingabefenster zugeordnet ist.
        /// </summary>
        /// <param name="ctrl">Das Control für das der Text angezeigt wird</param>
        /// <returns>Der Text, der im ControlBox Control angezeigt wird.</returns>
        [Description("Ruft den CueBanner-Text ab, der dem angegebenen Steuerelement zugeordnet ist."), Category("CueProvider")]
        public String GetCueBanner(System.Windows.Forms.Control ctrl)
        {
            // Returns null when nothing was ever set or the stored entry is not a string.
            if (_extendeeList == null)
                return null;
            else
                return (_extendeeList[ctrl] is System.String ? (string)_extendeeList[ctrl] : null);
        }

        /// <summary>
        /// Zuordnen des CueBanners (Textanzeige) für ein Eingabenfenster
        /// </summary>
        /// <param name="ctrl">Das Control mit dem der Text zugeordnet werden soll</param>
        /// <param name="value">Der Text, der im ControlBox Control angezeigt werden soll.</param>
        public void SetCueBanner(System.Windows.Forms.Control ctrl, String value)
        {
            if (_extendeeList == null)
                _extendeeList = new System.Collections.Hashtable();

            // Remove then Add replaces an existing entry, since Hashtable.Add throws on a
            // duplicate key.
            if (_extendeeList.ContainsKey(ctrl))
                _extendeeList.Remove(ctrl);

            _extendeeList.Add(ctrl, value);

            // Über folgendes Event muss später das erzeugen des Controls abgefangen werden.
            ctrl.HandleCreated += new EventHandler(OnHandleCreated);

            // Falls bereits ein Control-Handle vorhanden ist, Text anzeigen 
            // (dies ist normalerweise nicht möglich, da das Control noch nicht 
            // sichtbar ist).
            if (ctrl.Handle != (IntPtr)0)
            {
                // The cue is shown unless the control's ReadOnly property (a ComboBox has none) is
                // true; a null value or a read-only control clears it.
                if (value != null && (ctrl.GetType().GetProperty("ReadOnly") == null || Convert.ToBoolean(ctrl.GetType().InvokeMember("ReadOnly", System.Reflection.BindingFlags.GetProperty, null, ctrl, null)) == false))
                    SetCueText(ctrl, value);
                else
                    SetCueText(ctrl, null);
            }
        }

        /// <summary>
        /// Event, das bei Erstellen des Winfort-Control-Handles ausgelöst wird.
        /// Um den Cue-Text anzuzeigen, muss das Control-Handle erzeugt sein. Da 
        /// die meisten Controls jedoch erst sichtbar werden müssen, um ein Control-Handle
        /// zu erzeugen wird der Cue-Text anhand dieses Events angezeigt.
        /// </summary>
        /// <param name="sender">Das Winforms-Control</param>
        /// <param name="e">Ein Argument, das ggf. weitere Informationen enthalten kann.</param>
        private void OnHandleCreated(object sender, EventArgs e)
        {
            Control c = (Control)sender;

            // Only visible controls are updated here; an invisible control is left as it is.
            if (c.Visible == true)
            {
                // Controls that never went through SetCueBanner are ignored.
                if (_extendeeList.ContainsKey(c))
                {
                    if (GetCueBanner(c) != null && (c.GetType().GetProperty("ReadOnly") == null || Convert.ToBoolean(c.GetType().InvokeMember("ReadOnly", System.Reflection.BindingFlags.GetProperty, null, c, null)) == false))
                        SetCueText(c, GetCueBanner(c));
                    else
                        SetCueText(c, null);
                }
            }
        }

        /// <summary>
        /// Anzeige eines CueBanners (insbesondere passend für Controls vom Typ TextBox und ComboBox)
        /// Folgende Methoden werden z.Zt. verwendet:
        /// 
        /// Textbox: ::SendMessage (SendMessage-Methode der Win-API) mit EM_SETCUEBANNER 
        /// Combobox: ::SendMessage (SendMessage-Methode der Win-API) mit CB_SETCUEBANNER an die ComboBox selbst
        /// </summary>
        /// <param name="ctrl">Winforms-Control (TextBox oder ComboBox)</param>
        /// <param name="value">CueText für das Winforms-Control</param>
        private void SetCueText(Control ctrl, String value)
        {
            Type ttp = ctrl.GetType();
            uint CB_SETCUEBANNER = 0x1703;
            uint EM_SETCUEBANNER = 0x1501;

            // Die eigenen Textbox und Combobox zeigen den CueBanner selbst.
            if (ctrl is Textbox)
                ((Textbox)ctrl).CueBanner = value;
            else if (ctrl is Combobox)
                ((Combobox)ctrl).CueBanner = value;
            else if (ctrl is System.Windows.Forms.TextBox)
            {
                NativeMethods.SendMessage(ctrl.Handle, (int)EM_SETCUEBANNER, 0, value);
            }
            else if (ctrl is System.Windows.Forms.ComboBox)
            {
                // CB_SETCUEBANNER belongs to the combo box itself (its edit child takes EM_SETCUEBANNER).
                NativeMethods.SendMessage(ctrl.Handle, (int)CB_SETCUEBANNER, 0, value);
            }
        }
        #endregion
    }
}
