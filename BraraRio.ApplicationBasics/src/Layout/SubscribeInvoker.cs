namespace BraraRio.ApplicationBasics.Layout
{
	/// <summary>
	/// Handler of a notification without arguments (e.g. ViewBase.ViewChange).
	/// </summary>
	public delegate void SubscribeInvoker();
}
