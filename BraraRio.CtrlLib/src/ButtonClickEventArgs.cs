namespace BraraRio.CtrlLib
{
	///<summary>
	/// Event arguments for the ButtonClicked event
	///</summary>
	public class ButtonClickEventArgs{

		/// <summary>
		/// Value >>name<< of the clicked button.
		/// </summary>
		public ButtonBarButtons Button;

		/// <summary>
		/// Stores which bar button was clicked.
		/// </summary>
		public ButtonClickEventArgs (ButtonBarButtons button){
			this.Button = button;
		}
	} 
}
