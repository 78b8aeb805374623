using System;
using System.Collections;
using System.Drawing;

namespace BraraRio.CtrlLib
{
	#region «ButtonCollection»
	/// <summary>
	/// Button list whose changes raise internal events. Only this library can subscribe to them,
	/// and ButtonExtender uses them to keep attached buttons in sync. The constructor is internal,
	/// so other code cannot create instances.
	/// </summary>
	public class ButtonCollection : CollectionBase {

        #region «Events»
        /// <summary>
		/// Gets raised when a button is added.
		/// </summary>
        internal event ButtonCollectionEventHandler ButtonAdded;

		/// <summary>
		/// Gets raised when a button is removed.
		/// </summary>
        internal event ButtonCollectionEventHandler ButtonRemoved;

        /// <summary>
		/// Gets raised when a button is updated.
		/// </summary>
        internal event ButtonCollectionEventHandler ButtonUpdated;

        /// <summary>
        /// Gets called when the collection got cleared.
        /// </summary>
        internal event EventHandler Cleared;
		#endregion
		#region «ButtonCollection»
		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="ButtonCollection" />-Klasse.
		/// </summary>
		internal ButtonCollection(){}
        #endregion
        #region «Overrides»
        /// <summary>
		/// Overrides the List.OnSetComplete method.
		/// </summary>
		/// <param name="index">Specifies the index of the item.</param>
		/// <param name="oldValue">Specifies the old item.</param>
		/// <param name="newValue">Spezifies the new item.</param>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
			if (ButtonRemoved != null && oldValue != newValue)
				ButtonRemoved(this, new ButtonCollectionEventArgs(((Button)oldValue).Name, (Button)oldValue));
			if (ButtonUpdated != null)
				ButtonUpdated(this, new ButtonCollectionEventArgs(((Button)oldValue).Name, (Button)newValue));
        }
        /// <summary>
        /// Runs after an item is inserted, whether by Add or through IList, and is the point where
        /// ButtonAdded belongs.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
			if (ButtonAdded != null)
				ButtonAdded(this, new ButtonCollectionEventArgs(null, (Button)value));
        }
        /// <summary>
        /// Runs after an item is removed by any route.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
			if (ButtonRemoved != null)
				ButtonRemoved(this, new ButtonCollectionEventArgs(((Button)value).Name, (Button)value));
        }
        /// <summary>
        /// Runs after the list has been emptied; Cleared is raised from here rather than once per
        /// item.
        /// </summary>
        protected override void OnClearComplete()
        {
			if (Cleared != null)
				Cleared(this, EventArgs.Empty);
        }
        /// <summary>
        /// Runs before the list is emptied, while the items are still present.
        /// </summary>
        protected override void OnClear()
        {
			// Each button is reported as removed while it is still in the list.
			if (ButtonRemoved != null)
				foreach (Button but in List)
					ButtonRemoved(this, new ButtonCollectionEventArgs(but.Name, but));
        }
		#endregion
		#region «Methods»
		/// <summary>
		/// Ergänzt einen neuen Button am Ende dieser <see cref="ButtonCollection" />.
		/// </summary>
		/// <param name="button">Der Button, der hinzugefügt werden soll.</param>
		public void Add(Button button)
        {
			List.Add(button);
        }
		/// <summary>
		/// Erzeugt einen neuen Button mit den festgelegten Eigenschaften, ergänzt ihn an
		/// das Ende dieser <see cref="ButtonCollection" />.
		/// </summary>
		/// <param name="name">Der Buttonname.</param>
		/// <param name="image">Das Bild des Buttons.</param>
		/// <param name="enabled">Der Enabled - Status.</param>
		public void AddButton(string name , Image image , bool enabled)
        {
			Add(new Button { Name = name, Image = image, Enabled = enabled });
        }
		/// <summary>
		/// Text-based overload of AddButton; the other overload takes an image.
		/// </summary>
		public void AddButton (string name , string text , bool enabled)
        {
			Add(new Button { Name = name, Text = text, Enabled = enabled });
        }
		/// <summary>
		/// Entfernt den angegebenen Button aus der <see cref="ButtonCollection" />.
		/// </summary>
		/// <param name="button">Der Button, der entfernt werden soll.</param>
		public void Remove(Button button)
        {
			List.Remove(button);
        }
		/// <summary>
		/// Removes a button found by name, not by reference.
		/// </summary>
		public void RemoveButton (string name)
        {
			Button but = this[name];
			if (but != null)
				Remove(but);
        }
        /// <summary>
        /// indexer for getting a button by name
        /// </summary>
        public Button this[string name]
		{
			get
			{
				foreach (Button but in List)
					if (but.Name == name)
						return but;
				return null;
			}
		}
		/// <summary>
		/// Ermittelt, ob sich der angegebene Button in der <see cref="ButtonCollection" /> befindet.
		/// </summary>
		/// <param name="but">Der zu ermittelnde Button.</param>
		/// <returns><c>True</c>, wenn der Button in der Sammlung gefunden wird, andernfalls
		/// <c>False</c>.</returns>
        public bool Contains(Button but)
		{
			return List.Contains(but);

        }
		#endregion
	}
	#endregion
}
