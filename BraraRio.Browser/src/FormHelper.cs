using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.Browser
{
    internal static class FormHelper
    {
        /// <summary>
        /// Setzt die Startposition eines Dialogs neu: mittig über seinem Besitzer (sonst über dem
        /// Bildschirm, auf dem die Maus steht), ganz im Arbeitsbereich dieses Bildschirms.
        /// </summary>
        public static void ResetFormsStartLocation(Form form)
        {
            Rectangle area = form.Owner != null ? form.Owner.Bounds : Screen.FromPoint(Cursor.Position).WorkingArea;
            Rectangle work = Screen.FromRectangle(area).WorkingArea;
            int x = area.Left + (area.Width - form.Width) / 2;
            int y = area.Top + (area.Height - form.Height) / 2;
            x = System.Math.Max(work.Left, System.Math.Min(x, work.Right - form.Width));
            y = System.Math.Max(work.Top, System.Math.Min(y, work.Bottom - form.Height));
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(x, y);
        }
    }

    /// <summary>Bausteine der Filterbedingungen in SQL.</summary>
    internal static class FilterConditionOperatorDefaults
    {
        /// <summary>Verknüpfung einer weiteren Bedingung mit den vorigen.</summary>
        public const string AndPrefix = " AND ";
    }
}
