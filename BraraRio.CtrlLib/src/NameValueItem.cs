using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Eintrag einer Liste (Combobox, ListBox): ein ComboBoxItem mit Namen als Anzeigetext und einer Zahl als
    /// Kennung.
    /// </summary>
    public class NameValueItem : ComboBoxItem
    {
        public NameValueItem(string name, long value)
            : base(name, value)
        {
        }

        /// <summary>
        /// Angezeigter Name.
        /// </summary>
        public string Name
        {
            get { return Display; }
        }

        /// <summary>
        /// Kennung als Zahl.
        /// </summary>
        public new long Value
        {
            get { return (long)base.Value; }
        }

        /// <summary>
        /// Angezeigt wird der Name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
