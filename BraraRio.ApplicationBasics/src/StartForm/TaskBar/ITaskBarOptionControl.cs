/*
 * Contract for a task-bar options control: Load, and Save returning bool.
 */
namespace BraraRio.ApplicationBasics.StartForm.TaskBar
{
	public interface ITaskBarOptionControl
	{
		void Load();

		bool Save();
	}
}
