namespace BraraRio.ApplicationBasics.StartForm
{
	/// <summary>
	/// State of a task tile (TaskUIBase) on the task bar.
	/// </summary>
	public enum ITaskStatus
	{
		Created,
		Started,
		News,
		Finished,
		Closed
	}
}
