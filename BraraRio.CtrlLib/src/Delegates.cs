using System;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Ein Drucker konnte nicht angesprochen werden (ctlPageSetup).
    /// </summary>
    public delegate void PrinterFailedDelegate(string printerName);

    /// <summary>
    /// Eine Schaltfläche der ButtonBar wurde geklickt.
    /// </summary>
    public delegate void ButtonClickDelegate(object sender, ButtonClickEventArgs e);

    /// <summary>
    /// Änderung in einer ButtonCollection.
    /// </summary>
    internal delegate void ButtonCollectionEventHandler(object sender, ButtonCollectionEventArgs e);

    /// <summary>
    /// Klick auf eine Schaltfläche des ButtonExtenders; sender ist die Schaltfläche.
    /// </summary>
    public delegate void ButtonExtenderEventHandler(object sender, EventArgs e);
}
