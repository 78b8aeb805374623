using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BraraRio.Shared
{
  /// <summary>
  /// Find-Online
  /// </summary>
  [ToolboxItemFilter("System.Windows.Forms")]
  [ProvideProperty("WhatsThisHelpId", typeof(Control))]
  [ProvideProperty("HelpContextId", typeof(Control))]
  public class HelpProvider : Component, IExtenderProvider
  {
    /// <summary>
    /// Command codes passed as the command argument of the HtmlHelp and WinHelp imports below. They
    /// must keep the exact values the native functions expect.
    /// </summary>
    public const short HH_DISPLAY_TOPIC = 0,
      HH_DISPLAY_TOC = 1,
      HH_DISPLAY_INDEX = 2,
      HH_DISPLAY_SEARCH = 3,
      HH_DISPLAY_POPUP = 14,
      HH_DISPLAY_TOPICID = 0x0F,
      WH_DISPLAY_POPUP = 0x8;

    string _popUpFile;

    Hashtable _controls = new Hashtable();

    private static string _helpFileGlobal;
    private static string _helpOnlineUrl;
    private static bool _useOnlineHelp;

    /// <summary>
    /// Binds the ANSI export by name. With no CharSet given, the strings marshal as ANSI, which
    /// matches that export.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "ShellExecuteA", SetLastError = true)]
    private static extern int ShellExecute(IntPtr hwnd, string operation, string file,
      string parameters, string directory, int showCmd);

    /// <summary>
    /// Anzeige einer HTML-Hilfe.
    /// </summary>
    /// <param name="hwnd"></param>
    /// <param name="file"></param>
    /// <param name="command"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelp", CharSet = CharSet.Auto)]
    private static extern int HtmlHelp(IntPtr hwnd, [MarshalAs(UnmanagedType.LPTStr)] string file, int command, HH_POPUP data);

    /// <summary>
    /// Same native export as the overload above, for commands whose data argument is a plain number
    /// rather than a popup structure.
    /// </summary>
    [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelp", CharSet = CharSet.Auto)]
    private static extern int HtmlHelp(IntPtr hwnd, [MarshalAs(UnmanagedType.LPTStr)] string file, int command, int data);

    /// <summary>
    /// CharSet.Auto lets the marshaler pick the platform's preferred WinHelp variant and encode the
    /// file string to match.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "WinHelp", CharSet = CharSet.Auto)]
    private static extern int WinHelp(IntPtr hwnd, [MarshalAs(UnmanagedType.LPTStr)] string file, int command,
      int data);
    
    /// <summary>
    /// Anzeige der Hilfe auf HTML-Basis.
    /// </summary>
    /// <param name="container"></param>
    public HelpProvider(IContainer container)
    {
      // Registering with the container means the component is disposed together with its owner,
      // for example a designer-built form.
      container.Add(this);
    }

    /// <summary>
    /// Benutzung von Find-Online.
    /// </summary>
    public HelpProvider()
    {
    }

    /// <summary>
    /// Objekt kann die von ihm bereitgestellten Eingabeelemente erweitern.
    /// </summary>
    /// <param name="extendee"></param>
    /// <returns></returns>
    public bool CanExtend(object extendee) => extendee is Control;

    /// <summary>
    /// Globale Hilfedatei.
    /// </summary>
    public static string HelpFileGlobal
    {
      get => _helpFileGlobal;
      set { _helpFileGlobal = value; }
    }

    /// <summary>
    /// Hilfedatei dieses Providers; ohne Angabe gilt <see cref="HelpFileGlobal"/>.
    /// </summary>
    [DefaultValue(null)]
    public string HelpNamespace { get; set; }

    /// <summary>
    /// Online erreichbar unter
    /// </summary>
    [Localizable(true)]
    [Editor("System.Windows.Forms.Design.HelpNamespaceEditor, System.Design, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
    [DefaultValue(null)]
    [Description("Online URL unter der die Hilfe zu erreichen ist..")]
    public static string HelpOnlineURL
    {
      get => _helpOnlineUrl;
      set { _helpOnlineUrl = value; }
    }

    /// <summary>
    /// Online-Hilfe statt der lokalen Hilfe benutzen.
    /// </summary>
    [DefaultValue(false)]
    [Description("Bei TUE wird immer die Internet Hilfe benutzt, siehe auch Property HelpOnlineURL")]
    public static bool UseOnlineHelp
    {
      get => _useOnlineHelp;
      set { _useOnlineHelp = value; }
    }

    /// <summary>
    /// Wert bzw. Zustand einstellen.
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="value"></param>
    public void SetHelpContextId(Control ctrl, int value)
    {
        GetIds(ctrl).HelpContextId = value;
    }

    /// <summary>
    /// Rufen einen Wert bzw. Zustand ab.
    /// </summary>
    /// <param name="ctrl"></param>
    public int GetHelpContextId(Control ctrl)
    {
        return _controls.ContainsKey(ctrl) ? ((HelpIds)_controls[ctrl]).HelpContextId : 0;
    }

    /// <summary>
    /// Suche nach einem in Verbindung stehenden Wert.
    /// </summary>
    /// <param name="ctrl"></param>
    /// <returns>
    /// </returns>
    public int FindHelpContextId(Control ctrl)
    {
        // Das Steuerelement selbst, sonst das nächste übergeordnete mit einer Hilfe-ID.
        for (Control c = ctrl; c != null; c = c.Parent)
        {
          int id = GetHelpContextId(c);
          if (id != 0)
            return id;
        }
        return 0;
    }

    /// <summary>
    /// Nähere Angaben zur Hilfe einstellen.
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="value"></param>
    public void SetWhatsThisHelpId(Control ctrl, int value)
    {
        GetIds(ctrl).WhatsThisId = value;
    }

    /// <summary>
    /// Rufe den nähere Angaben entsprechenden Wert bzw. Zustand ab.
    /// </summary>
    /// <param name="ctrl"></param>
    public int GetWhatsThisHelpId(Control ctrl)
    {
        return _controls.ContainsKey(ctrl) ? ((HelpIds)_controls[ctrl]).WhatsThisId : 0;
    }

    /// <summary>
    /// Wird aufgerufen, wenn das Handle eines Steuerelements erstellt wurde.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eventargs"></param>
    private void ControlHandleCreated(object sender, EventArgs eventargs)
    {
        Control ctrl = (Control)sender;
        ctrl.HelpRequested -= ctrl_HelpRequested;
        ctrl.HelpRequested += ctrl_HelpRequested;
    }

    /// <summary>
    /// Handles a help request of a control.
    /// </summary>
    /// <param name="sender">The sending Control.</param>
    /// <param name="hlpevent">The HelpEventArgs that contains data that was sent.</param>
    private void ctrl_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
        Control ctrl = (Control)sender;
        if (GetWhatsThisHelpId(ctrl) != 0)
        {
          ShowPopupHelp(ctrl, hlpevent.MousePos);
          hlpevent.Handled = true;
        }
        else
          hlpevent.Handled = ShowHelpWindow(ctrl);
    }

    /// <summary>
    /// Pops up an HTML help window so that the user can receive quick help very easily.
    /// </summary>
    /// <param name="ctrl">The control that is displaying the context help.</param>
    /// <param name="mousePos">The location of the context window.</param>
    private void ShowPopupHelp(Control ctrl, System.Drawing.Point mousePos)
    {
        // Das Thema der Direkthilfe aus der Hilfedatei (sonst der Popup-Datei).
        Help.ShowHelp(ctrl, _popUpFile ?? HelpFile, HelpNavigator.TopicId, GetWhatsThisHelpId(ctrl).ToString());
    }

    /// <summary>
    /// Prüft, ob es sich um eine HTML-Hilfedatei handelt.
    /// </summary>
    /// <param name="file">Der vorhandene Hilfedateityp wird als html-Datei akzeptiert.
    /// </param>
    /// <returns></returns>
    private bool IsHtmlHelp(string file) => file != null && file.EndsWith(".chm", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// HelpWindow
    /// </summary>
    /// <param name="id">Schaltfläche</param>
    public void ShowHelpWindow(int id)
    {
        if (UseOnlineHelp)
          ShowHelpWindowOnline(id);
        else
          ShowHelpWindowLocal(id);
    }

    /// <summary>
    /// Schaltfläche für lokale Hilfe überprüfen.
    /// </summary>
    /// <param name="id"></param>
    public void ShowHelpWindowLocal(int id)
    {
        // HTML-Hilfe (.chm) springt zum Thema, andere Dateien werden mit der ID als Stichwort geöffnet.
        if (IsHtmlHelp(HelpFile))
          Help.ShowHelp(null, HelpFile, HelpNavigator.TopicId, id.ToString());
        else
          Help.ShowHelp(null, HelpFile, id.ToString());
    }

    /// <summary>
    /// Schaltfläche für Online Hilfe überprüfen.
    /// </summary>
    /// <param name="id"></param>
    public void ShowHelpWindowOnline(int id)
    {
        // "{HelpContextID}" in der Adresse wird durch die ID ersetzt, sonst wird sie angehängt.
        string url = HelpOnlineURL ?? "";
        Help.ShowHelp(null, url.Contains("{HelpContextID}") ? url.Replace("{HelpContextID}", id.ToString()) : url + id);
    }

    /// <summary>
    /// Hilfe zum Steuerelement (oder dem nächsten übergeordneten mit Hilfe-ID); false, wenn keines eine hat.
    /// </summary>
    public bool ShowHelpWindow(Control ctrl)
    {
      int id = FindHelpContextId(ctrl);
      if (id == 0)
        return false;
      ShowHelpWindow(id);
      return true;
    }

    public bool ShowHelpWindow(Form form) => ShowHelpWindow((Control)form);

    /// <summary>
    /// Zeigt die Hilfedatei (bzw. die Online-Hilfe) ohne bestimmtes Thema; false, wenn keine genannt ist.
    /// </summary>
    public bool ShowHelp()
    {
      string file = UseOnlineHelp ? HelpOnlineURL : HelpFile;
      if (string.IsNullOrEmpty(file))
        return false;
      Help.ShowHelp(null, file);
      return true;
    }

    /// <summary>
    /// Die geltende Hilfedatei.
    /// </summary>
    private string HelpFile => HelpNamespace ?? HelpFileGlobal;

    /// <summary>
    /// Hilfe-IDs eines Steuerelements; beim ersten Mal wird seine Hilfeanforderung angemeldet.
    /// </summary>
    private HelpIds GetIds(Control ctrl)
    {
      HelpIds ids = (HelpIds)_controls[ctrl];
      if (ids == null)
      {
        _controls[ctrl] = ids = new HelpIds();
        ctrl.HandleCreated += ControlHandleCreated;
        ControlHandleCreated(ctrl, EventArgs.Empty);
      }
      return ids;
    }

    #region HH_POPUP

    /// <summary>
    /// Declared as a class so the marshaler passes it by reference, which is the pointer form the
    /// HtmlHelp popup command takes. Field order and types must stay in line with the native
    /// HH_POPUP layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public class HH_POPUP
    {
      internal int cbStruct;
      internal IntPtr hinst;
      internal int idString;
      internal IntPtr pszText;
      internal System.Drawing.Point pt;
      /// <summary>
      /// The HTML Help popup treats -1 as "use the default" for both colours and every margin edge.
      /// Zero would mean an explicit black or an explicit zero margin instead.
      /// </summary>
      internal int clrForeground = -1;
      internal int clrBackground = -1;
      internal System.Drawing.Rectangle rcMargins = new System.Drawing.Rectangle(-1, -1, -1, -1);
      /// <summary>
      /// Marshaled as a native string under the class's CharSet.Auto. Null leaves the font choice
      /// to the popup.
      /// </summary>
      internal string pszFont = null;
    }

    #endregion

    /// <summary>
    /// Per-control pair of help identifiers. Zero is the starting value for both.
    /// </summary>
    private class HelpIds
    {
      public int WhatsThisId = 0;
      public int HelpContextId = 0;
    }
  }
}
