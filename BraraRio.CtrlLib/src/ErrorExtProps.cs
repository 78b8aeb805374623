/*
 * Holds the state of one error mark: the picture shown beside a control, plus the error text and
 * type set on it.
 */
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    #region ErrorExtProps
    public class ErrorExtProps
    {
        private PictureBox _picture;
        /// <summary>
        /// Both error fields start at their defaults until the setters are used.
        /// </summary>
        private ErrorTypes _errType;
        private string _errText;
        #region Construction & Destruction
        /// <summary>
        /// The picture shows the error mark beside the control.
        /// </summary>
        public ErrorExtProps(PictureBox picture)
        {
            _picture = picture;
        }
        #endregion
        #region Public Properties
        public PictureBox Picture
        {
            get { return _picture; }
        }
        public string ErrorText
        {
            get { return _errText; }
            set { _errText = value; }
        }
        public ErrorTypes ErrorType
        {
            get { return _errType; }
            set { _errType = value; }
        }
        #endregion
    }
    #endregion
}
