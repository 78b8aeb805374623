using System.ComponentModel;
using System.Reflection;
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
            FieldInfo field = enumValue.GetType().GetField(enumValue.ToString());
            DisplayNameAttribute attr = field == null ? null : (DisplayNameAttribute)Attribute.GetCustomAttribute(field, typeof(DisplayNameAttribute));
            return attr != null ? attr.DisplayName : enumValue.ToString();
        }
        /// <summary>Converts the extended enum to enum value description.</summary>
        /// <param name="enumValue">enum value to work with</param>
        /// <returns>Description text for enum or display name</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDescription(this Enum enumValue)
        {
            FieldInfo field = enumValue.GetType().GetField(enumValue.ToString());
            DescriptionAttribute attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr != null ? attr.Description : enumValue.ToDisplayName();
        }
        /// <summary>Converts the extended enum to integer number</summary>
        /// <param name="enumValue">enum value to work with</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt(this Enum enumValue)
        {
            return Convert.ToInt32(enumValue);
        }

        /// <summary>Fills the ComboBox with enum items.</summary>
        /// <param name="enumType">Type of the enum.</param>
        /// <param name="comboBox">target ComboBox to fill</param>
        /// <param name="fillWithDescription">if true, you will listet the descriptions instead of display names</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillComboBox(Type enumType, ComboBox comboBox, bool fillWithDescription = false)
        {
            comboBox.Items.Clear();
            comboBox.DisplayMember = "Display";
            comboBox.ValueMember = "Value";
            foreach (Enum value in Enum.GetValues(enumType))
                comboBox.Items.Add(new ComboBoxItem(fillWithDescription ? value.ToDescription() : value.ToDisplayName(), value));
        }
    }
}
