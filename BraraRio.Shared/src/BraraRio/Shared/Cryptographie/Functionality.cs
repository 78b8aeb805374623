using System.Runtime.CompilerServices;

namespace BraraRio.Shared.Cryptographie
{
    /// <summary>
    /// Counter helpers. Every method body returns a constant or does nothing, and the constructor
    /// ignores its argument.
    /// </summary>
    public class Functionality
    {
        /// <summary>
        /// Never assigned by the shown constructor, so it stays null.
        /// </summary>
        private BraraRio.DataCrownCap.Main _dataAccess;
        private static string _sqlSelect;
        private static string _muell;
        private static string _cool;
        private static int _number;
        private int _tmp;
        /// <summary>
        /// Initializes a new instance of the <see cref="Functionality"/> class.
        /// </summary>
        /// <param name="dataAccess">The data access.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Functionality(DataCrownCap.Main dataAccess)
        {
        }
        /// <summary>
        /// Counters the specified a.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">The b.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Counters(ref int a, ref int b)
        {
        }
        /// <summary>
        /// Adds the counter.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string AddCounter(string str)
        {
            // Returns null for every input.
            return null;
        }
        /// <summary>
        /// Adds the counter2.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="x1">The x1.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddCounter2(string str, int x1)
        {
            // Returns 0 regardless of str and x1.
            return 0;
        }
        /// <summary>
        /// Checks the count.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CheckCount(string str)
        {
            // Returns null for every input.
            return null;
        }
        /// <summary>
        /// Reads the last integer.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ReadLastInteger(ref string str)
        {
            return null;
        }
        /// <summary>
        /// Saves the new integer.
        /// </summary>
        /// <param name="zahl">The zahl.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveNewInteger(int zahl)
        {
        }
        /// <summary>
        /// Validates the counter.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ValidateCounter(string expression)
        {
            // Returns 0 for every expression, including null.
            return 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Functionality()
        {
            // Constant query text with no parameters, so no caller input can reach it.
            _sqlSelect = "" + "SELECT * FROM Intern " + "WHERE intern_Key='DBEngine'";
            _muell = "Mützelbrümpf";
            _cool = "Emil";
            // Set once here and not changed by the shown code.
            _number = 9268;
        }
    }
}
