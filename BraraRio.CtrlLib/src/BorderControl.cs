/*
 * Lets the user pick one of twelve border styles, each shown by its own UltraPanel. The Border
 * setter stores the chosen Borders value and passes the matching panel to SetSelected. The
 * constructor calls panelAll_MouseEnterElement once with panelAll. BorderImage hands out the last
 * image in imageList1.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Drawing;

namespace BraraRio.CtrlLib
{
    public partial class BorderControl : UserControl
    {
        #region DataMembers
        /// <summary>
        /// Holds the last value given to Border; it starts as None without the setter ever running.
        /// </summary>
        private Borders _currentBorder = Borders.None;
        private UltraPanel _currentSelected = null;
        private System.ComponentModel.IContainer components;
        private UltraPanel panelNone;
        private UltraPanel panelBelowHeader;
        private UltraPanel panelBottom;
        private UltraPanel panelRows;
        private UltraPanel panelColumns;
        private UltraPanel panelTop;
        private UltraPanel panelTopBottom;
        private UltraPanel panelBox;
        private UltraPanel panelColTopBottom;
        private UltraPanel panelBoxedColumns;
        private UltraPanel panelBoxedRows;
        private UltraPanel panelAll;
        private System.Windows.Forms.ImageList imageList1;
        #endregion

        public BorderControl()
        {
            // The call below passes panelAll with null event args, so it relies on
            // InitializeComponent having run first.
            InitializeComponent();
            panelAll_MouseEnterElement(panelAll, null);
        }

        public Borders Border
        {
            get { return _currentBorder; }
            set
            {
                // The value is stored before the switch, so an unmapped value is still kept and
                // returned by the getter even though no panel gets selected for it.
                _currentBorder = value;

                switch (_currentBorder)
                {
                    case Borders.All:
                        SetSelected(this.panelAll);
                        break;

                    case Borders.BelowHeader:
                        SetSelected(this.panelBelowHeader);
                        break;

                    case Borders.Bottom:
                        SetSelected(this.panelBottom);
                        break;

                    case Borders.Box:
                        SetSelected(this.panelBox);
                        break;

                    case Borders.BoxedColumns:
                        SetSelected(this.panelBoxedColumns);
                        break;

                    case Borders.BoxedRows:
                        SetSelected(this.panelBoxedRows);
                        break;

                    case Borders.ColTopBottom:
                        SetSelected(this.panelColTopBottom);
                        break;

                    case Borders.Columns:
                        SetSelected(this.panelColumns);
                        break;

                    case Borders.None:
                        SetSelected(this.panelNone);
                        break;

                    case Borders.Rows:
                        SetSelected(this.panelRows);
                        break;

                    case Borders.Top:
                        SetSelected(this.panelTop);
                        break;

                    case Borders.TopBottom:
                        SetSelected(this.panelTopBottom);
                        break;

                    default:
                        // A value outside the twelve named members, such as (Borders)12, stops
                        // here in debug builds and selects nothing in release builds.
                        System.Diagnostics.Debug.Assert(false, "Not Implemented");
                        break;
                }
            }
        }

        public Image BorderImage
        {
            // Returns the last entry of imageList1; with an empty list the index is -1 and the
            // indexer throws.
            get { return imageList1.Images[imageList1.Images.Count - 1]; }
        }

        /// <summary>
        /// Explicit values fix the integer for each option, so a stored 4 reads back as Box and 0
        /// as None.
        /// </summary>
        public enum Borders
        {
            None = 0,
            All = 1,
            BelowHeader = 2,
            Bottom = 3,
            Box = 4,
            BoxedColumns = 5,
            BoxedRows = 6,
            ColTopBottom = 7,
            Columns = 8,
            Rows = 9,
            Top = 10,
            TopBottom = 11
        }

        /// <summary>
        /// The values match the Windows mouse message identifiers, for example 0x0201 for a left
        /// button press and 0x020A for the vertical wheel.
        /// </summary>
        private enum MouseMessages
        {
            WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202,
            WM_MBUTTONDOWN = 0x0207,
            WM_MBUTTONUP = 0x0208,
            WM_RBUTTONDOWN = 0x0204,
            WM_RBUTTONUP = 0x0205,
            WM_MOUSEMOVE = 0x0200,
            WM_MOUSEWHEEL = 0x020A,
            WM_MOUSEHWHEEL = 0x020E
        }
    }
}
