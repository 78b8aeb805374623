using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace System.Linq
{
    /// <summary>
    /// This extension class adds some enum handling methods
    /// </summary>
    public static class EnumExt
    {
        /// <summary>Converts the extended enum to display name.</summary>
        /// <param name="enumValue"> enum value to work with</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDisplayName(this Enum enumValue)
        {
            return null;
        }
        /// <summary>Converts the extended enum to enum value description.</summary>
        /// <param name="enumValue">enum value to work with</param>
        /// <returns>Description text for enum or display name</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDescription(this Enum enumValue)
        {
            return null;
        }
        /// <summary>Converts the extended enum to integer number</summary>
        /// <param name="enumValue">enum value to work with</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt(this Enum enumValue)
        {
            return 0;
        }

        /// <summary>Fills the ComboBox with enum items.</summary>
        /// <param name="enumType">Type of the enum.</param>
        /// <param name="comboBox">target ComboBox to fill</param>
        /// <param name="fillWithDescription">if true, you will listet the descriptions instead of display names</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillComboBox(Type enumType, ComboBox comboBox, bool fillWithDescription = false)
        {
        }
    }
}
