/*
 * Keeps Parameter entries in insertion order and finds them by FieldName; lookup and RemoveItem
 * compare names case-sensitively and act on the first match only.
 */
namespace BraraRio.DataCrownCap
{
    public class ParameterList :System.Collections.CollectionBase
    {
        public ParameterList()
        {
        
        }

        public void Add(Parameter param)
        {
            List.Add(param);
        }
        public void AddItem(string fieldName, string columnName, bool outParam, object value)
        {
            List.Add(new Parameter(fieldName, columnName, outParam, value));
        }

        public void Remove(Parameter param)
        {
            List.Remove(param);
        } 
        /// <summary>
        /// When no name matches, idx ends equal to Count and the method returns without change.
        /// </summary>
        public void RemoveItem(string fieldName)
        {
            Parameter param;
            int idx = 0;
            foreach (Parameter tmp in List)
            {
                if (tmp.FieldName == fieldName)
                    break;
                ++idx;
            }

            if (idx >= List.Count)
                return;

            param = (Parameter)List[idx];
            List.Remove(param);
            return;

        }

        /// <summary>
        /// Returns null for an unknown name instead of throwing.
        /// </summary>
        public Parameter this[string fieldName]
        {
            get
            {
                foreach (Parameter tmp in List)
                {
                    if (tmp.FieldName == fieldName)
                        return tmp;
                }

                return null;
            }
        }

    }
}
