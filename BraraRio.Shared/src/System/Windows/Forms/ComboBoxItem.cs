using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using BraraRio;

namespace System.Windows.Forms
{
    /// <summary>Zur Ablage von Paaren im Format Anzeigetext/Kennung</summary>
    public class ComboBoxItem
    {
        /// <summary>
        /// Text shown in the combo box list.
        /// </summary>
        private string _display;
        /// <summary>
        /// The identifier paired with the display text; it may hold any type, including null.
        /// </summary>
        private object _value;
        /// <summary>erstelle Item</summary>
        /// <param name="display">Anzeigetext</param>
        /// <param name="value">Kennung</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComboBoxItem(string display, object value)
        {
            // Goes through the property setters so the construction path matches later
            // assignments.
            Display = display;
            Value = value;
        }
        /// <summary>Anzeigetext</summary>
        public string Display
        {
            // Plain accessor with no validation; null display text is stored as given.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _display; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _display = value; }
        }
        /// <summary>Kennung</summary>
        public object Value
        {
            // Plain accessor; the boxed value is stored as passed in.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _value = value; }
        }
        /// <summary>Gibt den ComboBox-Text um C##### retour</summary>
        // hier die Nummer zurück geben, nicht das ganze Item...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() => ConvertHH.ToString(ConvertHH.ToInt(Display));
    }
}
