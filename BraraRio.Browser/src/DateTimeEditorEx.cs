/*
 * Extends the Infragistics date-time editor so that, in both DataValueToText overloads, TimeSpan
 * values get a span format before the base conversion, while other values go straight to the base
 * class.
 */
using System;
using Infragistics.Win;
using BraraRio.CtrlLib;
using BraraRio.Shared;

namespace BraraRio.Browser
{
    class DateTimeEditorEx : Infragistics.Win.DateTimeEditor
    {
        public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            if (valueToConvert is TimeSpan)
            {
                var tSpan = (TimeSpan)valueToConvert;
                // A zero span gets the fixed pattern "00:00:00" and any other span gets
                // "d,hh:mm:ss.ms"; the pattern is assigned on the editor itself before each
                // TimeSpan conversion.
                base.FormatString = tSpan.Equals(TimeSpan.Zero) ? "00:00:00" : "d,hh:mm:ss.ms";
                return base.DataValueToText(valueToConvert, owner, ownerContext);
            }
            return base.DataValueToText(valueToConvert, owner, ownerContext);
        }

        public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString)
        {
            if (valueToConvert is TimeSpan)
            {
                var tSpan = (TimeSpan)valueToConvert;
                base.FormatString = tSpan.Equals(TimeSpan.Zero) ? "00:00:00" : "d,hh:mm:ss.ms";
                return base.DataValueToText(valueToConvert, owner, ownerContext, applyFormatString);
            }
            return base.DataValueToText(valueToConvert, owner, ownerContext, applyFormatString);
        }
    }

}
