/*
 * Holds the View tabs for one band key, and all of them share the data handler passed in. Load
 * first adds two preview tabs, each with its own ViewDataHandlerPreview. It then reads the stored
 * views for the band and current user through CddsDataHandler, adding and loading each one.
 * Selecting a view through CurrentView passes its Id to the shared handler's SetFilter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using BraraRio.ApplicationBasics;
using BraraRio.Shared;
using R = BraraRio.Browser.Properties.Resources;

namespace BraraRio.Browser {
    //###########################################################
    // Views
    // a view is defined by the toolbar caption
    //###########################################################
    internal class Views : CollectionBase {
        private string _bandKey;
        private View _currentView;
        /// <summary>
        /// The shared handler supplies the current user id and receives the filter when a view is
        /// selected.
        /// </summary>
        private ViewDataHandlerBase _dataHandler;

        public Views(string bandKey, ViewDataHandlerBase dataHandler) {
            _dataHandler = dataHandler;
            _bandKey = bandKey;
        }

        internal int CurrentUserId { get { return _dataHandler.UserId; } }

        /// <summary>
        /// This returns the band key, not the key of the current view.
        /// </summary>
        internal string CurrentViewKey { get { return _bandKey; } }

        public View CurrentView {
            get {
                // With an empty collection, each call returns a new public View with a null
                // caption and user 0. It is not stored, so _currentView stays unchanged.
                if (Count <= 0) {
                    return new View(_dataHandler, null, 0, true);
                } else {
                    return _currentView;
                }
            }
            set {
                _currentView = value;
                // The value must not be null, since its Id is read to set the filter.
                _dataHandler.SetFilter(_currentView.Id);
            }
        }

        public void Add(View view) {
            InternalAddItem(view);
        }

        public View AddItem(string caption) {
            // New views belong to the current user and start as public.
            View retVal = new View(_dataHandler, caption, _dataHandler.UserId, true);
            InternalAddItem(retVal);
            return retVal;
        }

        public Views Copy() {
            Views retVal = new Views(_bandKey, _dataHandler);
            // The copy is rebuilt by caption alone. Each entry gets the shared handler, the
            // current user and public access, so Ids, owners and the preview handlers are not
            // carried over.
            foreach (View view in List) {
                retVal.AddItem(view.Caption);
            }
            // The current view is matched by caption in the copy, so _currentView must be set and
            // its caption must be present.
            retVal._currentView = retVal[_currentView.Caption];
            return retVal;
        }

        public View this[string caption] {
            get {
                // The first view with an equal caption wins, and null is returned when none
                // matches.
                foreach (View view in List) {
                    if (view.Caption == caption) {
                        return view;
                    }
                }
                return null;
            }
        }

        public View this[int index] {
            get {
                return (View)List[index];
            }
        }

        /// <summary>
        /// Load appends to any existing entries, so a second call adds the tabs again.
        /// </summary>
        public void Load() {

            // Create Preview tab, even if there is no other view defined
            View previewView = new View(new ViewDataHandlerPreview(), R.TabPreview, _dataHandler.UserId, true);
            Add(previewView);

            // Add next tab 
            previewView = new View(new ViewDataHandlerPreview(), R.TabFirst, _dataHandler.UserId, true);
            Add(previewView);

            using (CddsDataHandler cddsDataHandler = new CddsDataHandler()) {
                IEnumerable<ViewItem> viewItems = cddsDataHandler.ViewRead(_bandKey, _dataHandler.UserId);
                // With no stored view, this throws after the two preview tabs are already in the
                // collection. FirstOrDefault starts one enumeration, and the foreach below starts
                // another.
                if (viewItems.FirstOrDefault() == null) {
                    string message = StaticMethods.CreateMessage("Views", "Load", "Kein view ist für Band <{0}> vorhanden.", _bandKey);
                    throw new NotSupportedException(message);
                }
                foreach (ViewItem viewItem in viewItems) {
                    View view = new View(_dataHandler, viewItem.caption, viewItem.userIdCreated, viewItem.isPublic);
                    // The View constructor takes no Id, so the stored id is assigned afterwards.
                    view.Id = viewItem.id;
                    Add(view);
                    // Each view loads its data right after being added, in the order the items
                    // were read.
                    view.LoadData();
                } // of foreach
            }
        }

        public void Remove(View view) {
            List.Remove(view);
        }

        private void InternalAddItem(View view) {
            // No duplicate check is made, so two views may share a caption, and the caption
            // indexer then finds only the first.
            List.Add(view);
        }
    }
}
