using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// User colours are shared by all instances and stored in the registry under HKCU.
    /// </summary>
    internal class ColorPickerEigeneFarben : ColorPickerGrundfarben
    {
        /// <summary>
        /// Ensure, the ColorMaskStr is loaded at the beginning for all instances of the class.
        /// Saving is done, when setting, so this is not necessary.
        /// </summary>
        static BindingList<Color> _ownColors=null;

        public ColorPickerEigeneFarben()
            : base()
        {
        }

        public static BindingList<Color> DefaultColorMask
        {
            get
            {
                // Loaded once and again after each save. Any parsing error leaves the list partly
                // filled or empty, without an exception.
                if (_ownColors == null)
                {
                    _ownColors = new BindingList<Color>();
                    try
                    {
                        var subkey = new RegistryUserValue(@"Software\BraraRio\Data\COLORPICKER\CbxColorPalettMaskPathOwn").GetValue();
                        if (subkey != null)
                        {
                            // The registry value is expected to be a string array of signed ARGB
                            // integers.
                            string[] farben = (string[])subkey;
                            foreach (string f in farben)
                            {
                                if (!string.IsNullOrEmpty(f))
                                    _ownColors.Add(Color.FromArgb(int.Parse(f)));
                            }
                        }
                    }
                    catch { }
                }
                return _ownColors;
            }
        }

        public static string DefaultColorMaskStr
        {
            get
            {
                // The array gets 12 extra empty slots, so the result ends in 12 extra ";". Loading
                // skips empty entries.
                string[] farben = new string[DefaultColorMask.Count+12];
                for (int i = 0; i < DefaultColorMask.Count; i++)
                {
                    farben.SetValue(DefaultColorMask[i].ToArgb().ToString(), i);
                }
                return string.Join(";", farben);
            }
            set
            {
                //Save value
                new RegistryUserValue(@"Software\BraraRio\Data\COLORPICKER\CbxColorPalettMaskPathOwn").SetValue(value.Split(';'));
                _ownColors = null;
            }
        }

        /// <summary>
        /// Eigene Farben aus der Registry des Benutzers; PaintColors der Basis liest diese Liste.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal override BindingList<Color> ColorMask
        {
            get
            {
                return DefaultColorMask;
            }
            set
            {
                    // Example: Red and Black are saved as "-65536;-16777216".
                    DefaultColorMaskStr = string.Join(";", value.Select(c => c.ToArgb().ToString()));
            }
        }

        private void ColorMask_ListChanged(object sender, ListChangedEventArgs e)
        {
        }
    }
}
