/*
 * A FilterCondition meant to hold a list of other filter conditions. Its MeetsCriteria returns
 * true for every row. The inherited comparison operator and compare value are hidden behind inert
 * replacements.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;

namespace BraraRio.Browser
{
    class SuperFilterCondition : FilterCondition
    {
        #region Private Members
        List<FilterCondition> _conditions;
        #endregion

        #region Constructors
        
        public SuperFilterCondition()
        {
        }

        #endregion // Constructors

        #region Public Properties
        public List<FilterCondition> FilterConditions
        {
            get { return null; }
        }
        #endregion

        #region Base Class Overrides
        public override bool MeetsCriteria(UltraGridRow row)
        {
            return true;
        } 
        #endregion // Base Class Overrides
        #region Hidden Properties
        /// <summary>
        /// The new modifier hides the base property only when the object is used as a
        /// SuperFilterCondition; code holding a FilterCondition reference still reaches the base
        /// member. The attributes also keep it out of the property grid and designer serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FilterComparisionOperator ComparisionOperator
        {
            get { return default(FilterComparisionOperator); }

            set { }
        }

        /// <summary>
        /// Hidden in the same way as ComparisionOperator: the getter returns null and the setter
        /// ignores its value.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object CompareValue
        {
            get { return null; }

            set { }
        } 
        #endregion
    }
}
