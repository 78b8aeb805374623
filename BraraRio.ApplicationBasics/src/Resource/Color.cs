namespace BraraRio
{
	/// <summary>
	/// The program's own colours. Internal, so that it does not hide System.Drawing.Color in other parts.
	/// </summary>
	internal static class Color
	{
		/// <summary>
		/// Outline of a hovered task tile.
		/// </summary>
		public static readonly System.Drawing.Color LightBlue = System.Drawing.Color.FromArgb(153, 180, 209);
	}
}
