using System.Diagnostics;

namespace BraraRio.ApplicationBasics.Layout
{
	/// <summary>
	/// Reports faults that are caught and not thrown (a missing handle, an empty key) to the trace
	/// listeners, naming the class and method.
	/// </summary>
	public static class BraraRioDebugger
	{
		public static void EmptyStringError(string className, string methodName, string objectName, string parameterName)
		{
			Report(className, methodName, "Leerer Text in '" + parameterName + "' von " + objectName);
		}

		public static void NoPassportIDError(string className, string methodName)
		{
			Report(className, methodName, "Keine Benutzer-ID gesetzt");
		}

		public static void NoDBOError(string className, string methodName)
		{
			Report(className, methodName, "Keine Datenbankverbindung gesetzt");
		}

		private static void Report(string className, string methodName, string message)
		{
			Trace.WriteLine(className + "." + methodName + ": " + message, "BraraRio");
		}
	}
}
