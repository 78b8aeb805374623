using System.ComponentModel;

namespace BraraRio.CtrlLib
{
    public partial class Radiobox
    {
        private int _mouseOverAdder;
        private bool _oppGroupHover;
        private bool _oppGroupPressed;
        private bool _highLight;

        /// <summary>
        /// Rahmen bei Mausberührung: positiv größer als die Fläche, negativ innerhalb, 0 kein Rahmen.
        /// </summary>
        [DefaultValue(0)]
        public int MouseOverAdder
        {
            get { return _mouseOverAdder; }
            set { _mouseOverAdder = value; Invalidate(); }
        }

        /// <summary>
        /// Text bei Mausberührung der Gruppe abgeblendet darstellen.
        /// </summary>
        [DefaultValue(false)]
        public bool OppGroupHover
        {
            get { return _oppGroupHover; }
            set { _oppGroupHover = value; Invalidate(); }
        }

        /// <summary>
        /// Text beim Drücken in der Gruppe abgeblendet darstellen.
        /// </summary>
        [DefaultValue(false)]
        public bool OppGroupPressed
        {
            get { return _oppGroupPressed; }
            set { _oppGroupPressed = value; Invalidate(); }
        }

        /// <summary>
        /// Hervorheben: nicht gewählte Optionen werden abgeblendet.
        /// </summary>
        [DefaultValue(false)]
        public bool HighLight
        {
            get { return _highLight; }
            set { _highLight = value; Invalidate(); }
        }

        /// <summary>
        /// Beginn der Textauswahl in der Beschriftung.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionStart { get; set; }

        /// <summary>
        /// Länge der Textauswahl in der Beschriftung.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectionLength { get; set; }
    }
}
