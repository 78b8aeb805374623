using System.Data.SqlClient;

using Infragistics.Win.UltraWinGrid;

using BraraRio;
using BraraRio.Shared;

namespace BraraRio.Browser {
    //###########################################################
    /// <summary>
    /// ViewUser is a structure of a user having a permission level
    /// Users can access the current view either privately or public.
    /// ID = Constants.IdPublic has a special meaning - it means public
    /// If View is public, the public access level is taken
    /// Else
    ///   current user with his private permission level
    /// EndIf
    /// </summary>
    public class ViewUser
    {
        private int _id;
        private string _name;
        private DataGrid.PermissionLevels _permissionLevel;

        public ViewUser() : this(0, "", DataGrid.PermissionLevels.Level0) {
        }
        public ViewUser(int id, string name, DataGrid.PermissionLevels permissionLevel) {
            _id = id;
            _name = name;
            _permissionLevel = permissionLevel;
        }

        /// <summary>
        /// Every property can be changed after the object is built, so one instance passed to
        /// several places is shared by all of them.
        /// </summary>
        public int ID { get { return _id; } set { _id = value; } }

        public string Name { get { return _name; } set { _name = value; } }

        public DataGrid.PermissionLevels PermissionLevel { get { return _permissionLevel; } set { _permissionLevel = value; } }
    }
}
