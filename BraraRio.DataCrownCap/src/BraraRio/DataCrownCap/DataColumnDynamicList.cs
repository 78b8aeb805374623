/*
 * Holds dynamic columns and makes itself the ParentList of each one added through this type's Add;
 * calls made through a List<DataColumnDynamic> reference skip that step.
 */
using System.Collections.Generic;

namespace BraraRio.DataCrownCap
{
    public class DataColumnDynamicList : List<DataColumnDynamic>
    {
        public DataColumnDynamicList()
            : base()
        { }

        public void Add(DataColumnDynamic colDynamic)
        {
            colDynamic.ParentList = this;
            base.Add(colDynamic);
        }

    }
}
