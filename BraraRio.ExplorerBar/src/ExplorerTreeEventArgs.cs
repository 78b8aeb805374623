namespace BraraRio.ExplorerBar
{
	/// <summary>
	/// This class has the event arguments for an item change event 
	/// </summary>
	public class ExplorerTreeEventArgs
	{ 
		public ExplorerTreeEventArgs()
        {
        }

		public ExplorerTreeEventArgs(string key)
        {
			this.Key = key;
        }
		/// <summary>
		/// Key of the changed item; null when the default constructor was used.
		/// </summary>
		public string Key;
    }
}
