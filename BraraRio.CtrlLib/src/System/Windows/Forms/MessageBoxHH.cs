/*
 * A static front end for one shared message dialog. Most Show overloads fill in defaults and pass
 * on to one of two full overloads: one takes the icon as an enum, the other as a
 * System.Drawing.Icon. Each full overload writes every option onto the shared form and works out a
 * fallback result from the button flags. It then matches the form's top-most state to the first
 * open form, shows it modally, and returns the form's result or the fallback. While the dialog is
 * open, a closing handler stops its auto-close timer, and afterwards MsgBoxClosing is raised.
 */
using System.Runtime.CompilerServices;

namespace System.Windows.Forms
{
  public static partial class MessageBoxHH
  {
    /// <summary>
    /// Backing delegate for MsgBoxClosing; the full Show overloads invoke it after each dialog
    /// closes.
    /// </summary>
    private static MessageBoxHH.MsgBoxClosingEventHandler msgBoxClosing;
    private static EventHandler fernwartungClicked;
    private static MsgBoxHH msg;
    
    /// <summary>
    /// Explicit accessors keep subscribers in the static delegate, so they stay attached across all
    /// Show calls until removed.
    /// </summary>
    public static event MessageBoxHH.MsgBoxClosingEventHandler MsgBoxClosing
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      add
      {
        msgBoxClosing += value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      remove
      {
        msgBoxClosing -= value;
      }
    }

    public static event EventHandler OnFernwartungClicked
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      add
      {
        fernwartungClicked += value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      remove
      {
        fernwartungClicked -= value;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(string Text)
    {
      // Defaults used by the short overloads: empty caption, OK button, Info icon, no help or
      // clipboard button, first button as default, help context 0, no custom control, and
      // auto-close delay 0 with result None.
      return Show(Text, string.Empty, MsgBoxHH.MsgBoxButtons.OK, MsgBoxHH.MsgBoxIcon.Info, false, false, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(string Text, string Caption)
    {
      return Show(Text, Caption, MsgBoxHH.MsgBoxButtons.OK, MsgBoxHH.MsgBoxIcon.Info, false, false, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons)
    {
      return Show(Text, Caption, msgBoxButtons, MsgBoxHH.MsgBoxIcon.Info, false, false, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      MsgBoxHH.MsgBoxIcon icon)
    {
      return Show(Text, Caption, msgBoxButtons, icon, false, false, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      MsgBoxHH.MsgBoxIcon icon,
      int autoCloseDelay,
      DialogResult autoCloseResult)
    {
      // Passes the auto-close delay and result through, while all other options take the defaults.
      return Show(Text, Caption, msgBoxButtons, icon, false, false, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, autoCloseDelay, autoCloseResult);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      MsgBoxHH.MsgBoxIcon icon,
      bool helpButton)
    {
      return Show(Text, Caption, msgBoxButtons, icon, helpButton, false, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      MsgBoxHH.MsgBoxIcon icon,
      bool helpButton,
      bool clipboardButton)
    {
      return Show(Text, Caption, msgBoxButtons, icon, helpButton, clipboardButton, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      MsgBoxHH.MsgBoxIcon icon,
      bool helpButton,
      bool clipboardButton,
      MsgBoxHH.MsgBoxDefaultButton defaultButton)
    {
      return Show(Text, Caption, msgBoxButtons, icon, helpButton, clipboardButton, defaultButton, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      MsgBoxHH.MsgBoxIcon icon,
      bool helpButton,
      bool clipboardButton,
      MsgBoxHH.MsgBoxDefaultButton defaultButton,
      int helpContextID)
    {
      return Show(Text, Caption, msgBoxButtons, icon, helpButton, clipboardButton, defaultButton, helpContextID, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      MsgBoxHH.MsgBoxIcon icon,
      bool helpButton,
      bool clipboardButton,
      MsgBoxHH.MsgBoxDefaultButton defaultButton,
      int helpContextID,
      Control customControl)
    {
      return Show(Text, Caption, msgBoxButtons, icon, helpButton, clipboardButton, defaultButton, helpContextID, customControl, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      MsgBoxHH.MsgBoxIcon icon,
      bool helpButton,
      bool clipboardButton,
      MsgBoxHH.MsgBoxDefaultButton defaultButton,
      int helpContextID,
      Control customControl,
      int autoCloseDelay,
      DialogResult autoCloseResult)
    {
      // Every option on the shared form is written on each call, CustomIcon included, so nothing
      // from the previous message carries over.
      DialogResult dialogResult = DialogResult.None;
      msg.Message = Text;
      msg.Caption = Caption;
      msg.ShowClipboardButton = clipboardButton;
      msg.ShowHelpButton = helpButton;
      msg.Buttons = msgBoxButtons;
      msg.Icon = icon;
      msg.DefaultButton = defaultButton;
      msg.HelpContextID = helpContextID;
      msg.CustomControl = customControl;
      msg.CustomIcon = null;
      msg.AutoCloseDelay = autoCloseDelay;
      msg.AutoCloseResult = autoCloseResult;
      // The fallback result comes from the first flag found in this order: OK, Cancel, Abort,
      // Retry, Ignore, Yes, No. A button set with both Yes and No falls back to Yes, and a set
      // with none of these flags stays None.
      if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.OK) != 0)
        dialogResult = DialogResult.OK;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.Cancel) != 0)
        dialogResult = DialogResult.Cancel;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.Abort) != 0)
        dialogResult = DialogResult.Abort;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.Retry) != 0)
        dialogResult = DialogResult.Retry;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.Ignore) != 0)
        dialogResult = DialogResult.Ignore;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.Yes) != 0)
        dialogResult = DialogResult.Yes;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.No) != 0)
        dialogResult = DialogResult.No;
      // The dialog is top-most only when the first open form is a RibbonFormHH that is itself
      // top-most; otherwise it is not.
      bool topMost = false;
      if (Application.OpenForms.Count > 0 && Application.OpenForms[0] is RibbonFormHH)
        topMost = ((RibbonFormHH) Application.OpenForms[0]).TopMost;
      msg.TopMost = topMost;
      // Handlers are attached for this call and removed right after it, so repeated calls do not
      // stack them on the shared form.
      msg.FormClosing += msg_FormClosing;
      msg.FormClosed += msg_FormClosed;
      msg.ShowDialog();
      // The form's own result replaces the fallback whenever the form set one.
      if (msg.DialogResult != DialogResult.None)
        dialogResult = msg.DialogResult;
      msg.FormClosing -= msg_FormClosing;
      msg.FormClosed -= msg_FormClosed;
      // Listeners get the form's raw result, which can be None even when this method returns the
      // fallback.
      if (msgBoxClosing != null)
        msgBoxClosing(new MsgBoxClosingEventArgs(msg.DialogResult, msg.ViewJiraClicked));
      return dialogResult;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(string Text, string Caption, MsgBoxHH.MsgBoxButtons msgBoxButtons, System.Drawing.Icon icon)
    {
      // Overloads taking a System.Drawing.Icon go to the variant that shows that image as the
      // custom icon.
      return Show(Text, Caption, msgBoxButtons, icon, false, false, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      System.Drawing.Icon icon,
      int autoCloseDelay,
      DialogResult autoCloseResult)
    {
      return Show(Text, Caption, msgBoxButtons, icon, false, false, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, autoCloseDelay, autoCloseResult);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      System.Drawing.Icon icon,
      bool helpButton)
    {
      return Show(Text, Caption, msgBoxButtons, icon, helpButton, false, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      System.Drawing.Icon icon,
      bool helpButton,
      bool clipboardButton)
    {
      return Show(Text, Caption, msgBoxButtons, icon, helpButton, clipboardButton, MsgBoxHH.MsgBoxDefaultButton.Button1, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      System.Drawing.Icon icon,
      bool helpButton,
      bool clipboardButton,
      MsgBoxHH.MsgBoxDefaultButton defaultButton)
    {
      return Show(Text, Caption, msgBoxButtons, icon, helpButton, clipboardButton, defaultButton, 0, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      System.Drawing.Icon icon,
      bool helpButton,
      bool clipboardButton,
      MsgBoxHH.MsgBoxDefaultButton defaultButton,
      int helpContextID)
    {
      return Show(Text, Caption, msgBoxButtons, icon, helpButton, clipboardButton, defaultButton, helpContextID, null, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      System.Drawing.Icon icon,
      bool helpButton,
      bool clipboardButton,
      MsgBoxHH.MsgBoxDefaultButton defaultButton,
      int helpContextID,
      Control customControl)
    {
      return Show(Text, Caption, msgBoxButtons, icon, helpButton, clipboardButton, defaultButton, helpContextID, customControl, 0, DialogResult.None);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DialogResult Show(
      string Text,
      string Caption,
      MsgBoxHH.MsgBoxButtons msgBoxButtons,
      System.Drawing.Icon icon,
      bool helpButton,
      bool clipboardButton,
      MsgBoxHH.MsgBoxDefaultButton defaultButton,
      int helpContextID,
      Control customControl,
      int autoCloseDelay,
      DialogResult autoCloseResult)
    {
      DialogResult dialogResult = DialogResult.None;
      msg.Message = Text;
      msg.Caption = Caption;
      msg.ShowClipboardButton = clipboardButton;
      msg.ShowHelpButton = helpButton;
      msg.Buttons = msgBoxButtons;
      // The enum icon is fixed to Info, while CustomIcon carries the supplied image.
      msg.Icon = MsgBoxHH.MsgBoxIcon.Info;
      msg.DefaultButton = defaultButton;
      msg.HelpContextID = helpContextID;
      msg.CustomControl = customControl;
      msg.CustomIcon = icon;
      msg.AutoCloseDelay = autoCloseDelay;
      msg.AutoCloseResult = autoCloseResult;
      if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.OK) != 0)
        dialogResult = DialogResult.OK;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.Cancel) != 0)
        dialogResult = DialogResult.Cancel;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.Abort) != 0)
        dialogResult = DialogResult.Abort;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.Retry) != 0)
        dialogResult = DialogResult.Retry;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.Ignore) != 0)
        dialogResult = DialogResult.Ignore;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.Yes) != 0)
        dialogResult = DialogResult.Yes;
      else if ((msgBoxButtons & MsgBoxHH.MsgBoxButtons.No) != 0)
        dialogResult = DialogResult.No;
      bool topMost = false;
      if (Application.OpenForms.Count > 0 && Application.OpenForms[0] is RibbonFormHH)
        topMost = ((RibbonFormHH) Application.OpenForms[0]).TopMost;
      msg.TopMost = topMost;
      msg.FormClosing += msg_FormClosing;
      msg.FormClosed += msg_FormClosed;
      msg.ShowDialog();
      if (msg.DialogResult != DialogResult.None)
        dialogResult = msg.DialogResult;
      msg.FormClosing -= msg_FormClosing;
      msg.FormClosed -= msg_FormClosed;
      if (msgBoxClosing != null)
        msgBoxClosing(new MsgBoxClosingEventArgs(msg.DialogResult, msg.ViewJiraClicked));
      return dialogResult;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void msg_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The timer is stopped only when auto-close is in use with a positive delay, so it does not
      // keep running once the dialog closes.
      if (!msg.UseAutoClose || msg.AutoCloseDelay <= 0)
        return;
      msg.AutoCloseTimer.Stop();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void msg_FormClosed(object sender, FormClosedEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static MessageBoxHH()
    {
      // The single form instance is created once, before the class is first used, and every Show
      // call reconfigures and reuses it.
      msg = new MsgBoxHH();
    }
  }
}
