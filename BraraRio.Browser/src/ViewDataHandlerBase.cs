using System;
using System.Collections.Generic;
using System.Web;
using System.Configuration;

using Microsoft.Win32;

namespace BraraRio.Browser
{
    /// <summary>
    /// Cursor-style access to stored views: SetFilter and LoadData choose the records, MoveFirst,
    /// MoveNext and EOF step through them, and the abstract properties show the current record.
    /// </summary>
    public abstract class ViewDataHandlerBase
    {
        private ViewUser _user;
        private string _viewKey;
        private List<ViewUser> _usersList;
        private GlobalSettings _globalSettings;
        private bool _allowPrinting = true;
        private bool _allowPrintingExtended = false;
        private bool _printPreviewIsOpened = false;

        public abstract int Identifier { get; set; }
        public abstract int UserId { get; }
        public abstract string Key { get; internal set; }
        public abstract bool IsPublic { get; set; }
        public abstract string Name { get; set; }
        public abstract string Configuration { get; set; }
        public abstract int UserIdCreated { get; set; }
        public abstract DateTime Created { get; set; }
        public abstract int UserIdUpdated { get; set; }
        public abstract DateTime Updated { get; set; }
        public abstract string CopyFromName { get; set; }
        public abstract int CopyFromID { get; set; }
        public abstract bool IsLocked { get; set; }
        public abstract string Description { get; set; }
        public abstract ViewSynchMode SynchMode { get; set; }
        public abstract DataGrid.PermissionLevels VisibleLevel { get; set; }
        
        #region Properties

        public ViewUser CurrentUser
        {
            get { return _user; }
            private set 
            {
                _user = value;
            }
        }

        /// <summary>
        /// Get current viewKey
        /// </summary>
        public string CurrentViewKey
        {
            // The view key passed to the constructor; an empty key marks a built-in view in the
            // views manager.
            get { return _viewKey; }
            internal set
            {
                _viewKey = value;
            }
        }

        /// <summary>
        /// Get all Users
        /// </summary>
        public List<ViewUser> UsersList
        {
            // In the views manager the first entry is treated as the owner of the loaded view.
            get { return _usersList; }
            private set
            {
                _usersList = value;
            }
        }

        /// <summary>
        /// Holds global Settings
        /// </summary>
        internal GlobalSettings GlobalSettings
        {
            get { return _globalSettings; }
            private set
            {
                _globalSettings = value;
            }
        }

        /// <summary>
        /// Allow printing. If set to false print menu item is disabled.
        /// </summary>
        public bool AllowPrinting
        {
            // Returns the value stored by the setter; true until set.
            get
            {
                return _allowPrinting;
            }
            set { _allowPrinting = value; }
        }

        /// <summary>
        /// Allow printing in extended mode. This mode allows changes in preview window.
        /// </summary>
        public bool AllowPrintingExtended
        {
            // Always returns true regardless of the setter.
            get 
            {
                return true;
            }
            set { _allowPrintingExtended = value; }
        }

        public bool PrintPreviewIsOpened
        {
            get
            {
                // Always returns true regardless of the setter.
                return true;
            }
            set { _printPreviewIsOpened = value; }
        }
        #endregion
        
        #region Methods
        /// <summary>Überschrift der Ansicht, die der Handler speichert.</summary>
        public string Caption { get; set; }

        /// <summary>Löscht die Ansicht mit der Id id.</summary>
        public void DeleteView(int id)
        {
            this.Identifier = id;
            this.Delete();
        }

        public abstract void ClearProperties();
        public abstract void SetFilter(int id);
        public abstract bool LoadData();
        public abstract bool PersistData();
        public abstract bool AddNew();
        public abstract void Delete();
        public abstract bool MoveNext();
        public abstract void MoveFirst();
        public abstract int Count { get; }
        #endregion

        /// <summary>
        /// User, view key and users list are set once here; their setters are not public.
        /// </summary>
        /// <summary>Handler ohne Benutzerliste: aktueller Benutzer leer, Ansicht ohne Schlüssel.</summary>
        protected ViewDataHandlerBase() : this(new ViewUser(), "", new List<ViewUser>())
        {
        }

        public ViewDataHandlerBase(ViewUser user, string viewKey, List<ViewUser> usersList) 
        {
            this.CurrentUser = user;
            this.CurrentViewKey = viewKey;
            this.UsersList = usersList;
        }
    }
}
