/*
 * Holds the settings of one editable grid column. Type, key and index are fixed by the
 * constructor, together with a first caption; caption, lock, hidden, visible, fill, drop-down
 * values, width and decimal places can be set later. Each of these setters stores the new value
 * and then raises PropertyChanged, also when the value is unchanged, and always with an empty
 * property name rather than the property's own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace BraraRio.CtrlLib.EditableGrid
{
    public class Column : INotifyPropertyChanged
    {
        #region " Eigenschaften "

        public event PropertyChangedEventHandler PropertyChanged;

        private ColumnTypes _ColumnType;
        /// <summary>
        /// Null until DropDownValues is set; the setter keeps the given list itself, so later edits
        /// to that list raise no PropertyChanged.
        /// </summary>
        private List<string> _DropDownValues;
        private int _Width, _Index;
        private string _Key, _Caption;
        /// <summary>
        /// All start false, so a new column reports Visible false until it is set; Hidden and
        /// Visible are stored separately and neither setter changes the other.
        /// </summary>
        private bool _Locked, _Hidden, _Visible, _Fill;
        /// <summary>
        /// Starts at 0 because the constructor does not set it; Width likewise starts at 0.
        /// </summary>
        private int _DecimalPlaces;

        #region " Public "

        public Column(ColumnTypes type, string key, int index, string caption)
        {
            _ColumnType = type;
            _Key = key;
            _Index = index;
            _Caption = caption;
        }

        public ColumnTypes Type
        {
            get { return _ColumnType; }
        }

        public int Index
        {
            get { return _Index; }
        }

        public string Key
        {
            get { return _Key; }
        }

        public string Caption
        {
            get { return _Caption; }
            set
            {
                _Caption = value;
                OnPropertyChanged("");
            }
        }

        public bool Locked
        {
            get { return _Locked; }
            set
            {
                _Locked = value;
                OnPropertyChanged("");
            }
        }

        public bool Hidden
        {
            get { return _Hidden; }
            set
            {
                _Hidden = value;
                OnPropertyChanged("");
            }
        }

        public bool Visible
        {
            get { return _Visible; }
            set
            {
                _Visible = value;
                OnPropertyChanged("");
            }
        }

        public bool Filled
        {
            get { return _Fill; }
            set
            {
                _Fill = value;
                OnPropertyChanged("");
            }
        }

        public List<string> DropDownValues
        {
            get { return _DropDownValues; }
            set
            {
                _DropDownValues = value;
                OnPropertyChanged("");
            }
        }

        public int Width
        {
            get { return _Width; }
            set
            {
                _Width = value;
                OnPropertyChanged("");
            }
        }

        public int DecimalPlaces
        {
            get { return _DecimalPlaces; }
            set
            {
                _DecimalPlaces = value;
                OnPropertyChanged("");
            }
        }
        #endregion
        #endregion

        #region " Event "

        /// <summary>
        /// With no subscriber the setters change only the field; otherwise every handler gets this
        /// column as sender and the given name in the arguments.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
        #endregion
    }
}
