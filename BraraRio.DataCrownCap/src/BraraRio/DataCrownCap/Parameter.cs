/*
 * Holds one stored-procedure parameter: the procedure parameter name, the row column it may come
 * from, whether it returns a value, and the value itself.
 */
namespace BraraRio.DataCrownCap
{
    public class Parameter
    {
        public string FieldName;
        public string ColumnName;
        public bool Out;
        public object Value;

        public Parameter(string  fieldName, string columnName, bool outParam, object value)
        {
            FieldName  = fieldName;
            ColumnName = columnName;
            Out        = outParam;
            Value      = value;
        }
    }
}
