using System.Drawing;

namespace Int
{
    /// <summary>
    /// Zentrale Einstellungen der Steuerelemente (eine Instanz je Prozess).
    /// </summary>
    public class Config
    {
        private static readonly Config _instance = new Config();

        public static Config Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Einstellungen der Beschriftungen (LabelExtender).
        /// </summary>
        public LabelConfig CfgLabel { get; } = new LabelConfig();

        public class LabelConfig
        {
            /// <summary>
            /// Textfarbe der Beschriftung, wenn keine eigene gesetzt ist.
            /// </summary>
            public Color Color { get; set; } = SystemColors.ControlText;

            /// <summary>
            /// ToolTip der Beschriftung, wenn kein eigener gesetzt ist.
            /// </summary>
            public ToolTipConfig ToolTip { get; } = new ToolTipConfig();
        }

        public class ToolTipConfig
        {
            public string Text { get; set; } = string.Empty;
        }
    }
}
