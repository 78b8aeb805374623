/*
 * Rewrites Access-style SQL text into T-SQL by running a fixed chain of text replacements in
 * Parse, each step taking the previous step's output. Most steps are plain substring swaps of a
 * function name that reuse the call's own argument and closing bracket. CDate, DateDiff and
 * DateAdd locate only their first call and use GetKlammernInhalt to find its matching bracket,
 * while DateValue and TimeValue loop until no call is left. The only state is the first-weekday
 * number, set once by the constructor and read by the Weekday step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace BraraRio.DataCrownCap
{
    internal class Parser
    {
        /// <summary>
        /// -1 marks it unset; the constructor turns it into 7, the number placed as first argument
        /// of dbo.Access_WeekDay.
        /// </summary>
        private int sqlServerFirstWeekday = -1;

        public Parser(SQLServer sqlServerConn)
        {
            this.GetErsterWochentag(sqlServerConn);
        }

        /// <summary>
        /// A text containing none of the patterns comes back unchanged. Matching is plain text, so
        /// a pattern inside a string literal or a longer name is rewritten too, and every step but
        /// the first is case-sensitive, e.g. DATEADD( or cdate( pass through untouched.
        /// </summary>
        public string Parse(string sql_query)
        {
            string tSQL_stmnt = sql_query;

            tSQL_stmnt = this.sSQLReplace(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceIIF(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceSWITCH(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceWEEKDAY(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceCDATE(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceDATEDIFF(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceDATEADD(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceHOUR(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceMINUTE(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceSECOND(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceCHR(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceDATE(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceCBOOL(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceCDBL(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceCSTR(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceCLNG(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceDATEVALUE(tSQL_stmnt);
            tSQL_stmnt = this.sSQLReplaceTIMEVALUE(tSQL_stmnt);
            tSQL_stmnt = this.sTildeRplc(tSQL_stmnt);

            return tSQL_stmnt;
        }

        /// <summary>
        /// für alte Variante Access braucht Ersatz SqlServer.IsNull => isnull 
        /// </summary>
        /// <param name="sSQL"></param>
        /// <returns></returns>
        private string sSQLReplace(string sSQL)
        {
            // Case-insensitive, so any identifier containing "isnull" in any casing is
            // lower-cased, including inside longer names; a "SqlServer." before it is dropped.
            sSQL = Regex.Replace(sSQL, @"(SqlServer\.)?IsNull", "isnull", RegexOptions.IgnoreCase);
            // Only this exact casing of SqlServer.Space is replaced, in every occurrence.
            return sSQL.Replace("SqlServer.Space", "SPACE");
        }

        private string sSQLReplaceIIF(string sSQL)
        {
            return sSQL;
        }

        private string sSQLReplaceSWITCH(string sSQL)
        {
            return sSQL;
        }

        private string sSQLReplaceWEEKDAY(string sSQL)
        {
            // Every Weekday( is replaced, e.g. Weekday(d) becomes dbo.Access_WeekDay(7,d); the
            // call's own closing bracket is kept.
            if (sSQL.IndexOf("Weekday(") > -1)
            {
                sSQL = sSQL.Replace("Weekday(", String.Concat("dbo.Access_WeekDay(", this.sqlServerFirstWeekday, ",").ToString());
            }

            return sSQL;
        }

        private string sSQLReplaceCDATE(string sSQL)
        {
            int iFirstPos;
            int iLastPos;
 
            // Example: CDate(x) becomes convert(DateTime, x). Every CDate( is renamed, but only
            // the first call's closing bracket is located; an unclosed first call leaves iLastPos
            // at the text length and Remove throws ArgumentOutOfRangeException.
            iFirstPos = sSQL.IndexOf("CDate(");
            if (iFirstPos < 0) return sSQL;

            // 5 is the index of the "(" in "CDate(" and the content starts after that bracket, so
            // content length + start + 6 points at the matching ")".
            iLastPos = GetKlammernInhalt(sSQL, iFirstPos + 5).Length + iFirstPos + 6;
            sSQL = sSQL.Remove(iLastPos, 1);
            sSQL = sSQL.Insert(iLastPos, ")");
            sSQL = sSQL.Replace("CDate(", "convert(DateTime, ");

            return sSQL;
        }

        private string sSQLReplaceDATEDIFF(string sSQL)
        {
            int iFirstPos;
            int iPos;
            string sInhalt;
            string datediffTime;
            string startDate;
            string endDate;
            string[] arrParams;

            // Only the first DateDiff( is handled; 8 is the index of its "(" and 9 the position of
            // the first argument. An empty call DateDiff() comes back unchanged.
            iFirstPos = sSQL.IndexOf("DateDiff(");
            if (iFirstPos < 0)
            {
                return sSQL;
            }

            sInhalt = GetKlammernInhalt(sSQL, iFirstPos + 8);

            if (sInhalt.Length == 0)
            {
                return sSQL;
            }

            // The split ignores brackets and quotes; fewer than three pieces make arrParams[2]
            // throw IndexOutOfRangeException, and pieces beyond the third are joined back into
            // endDate with ", ".
            arrParams = sInhalt.Split(",".ToCharArray());
            datediffTime = arrParams[0].Replace("\"", "");
            startDate = arrParams[1];
            endDate = arrParams[2];

            for (iPos = 3; iPos < arrParams.Length; iPos++)
            {
                endDate += ", " + arrParams[iPos];
            }

            // The arguments are removed, the brackets stay.
            sSQL = sSQL.Remove(iFirstPos + 9, sInhalt.Length);

            // An interval other than D, H, M or S inserts nothing after the removal, leaving the
            // call without its arguments. The inserts go in after the "(" of "DateDiff(".
            switch (datediffTime.ToUpper().ToString())
            {
                // Example: DateDiff("d",a,b) becomes DateDiff(d,a, b); the quotes are gone and the
                // letter keeps its casing.
                case "D": // days
                    sSQL = sSQL.Insert(iFirstPos + 9, datediffTime + "," + startDate + ", " + endDate);
                    break;
                case "H": // hours
                    sSQL = sSQL.Insert(iFirstPos + 9, endDate + " = convert(char(13),convert(datetime, " + endDate + "), 108), ");
                    sSQL = sSQL.Insert(iFirstPos + 9, startDate + " = convert(char(13),convert(datetime, " + startDate + "), 108), ");
                    sSQL = sSQL.Insert(iFirstPos + 9, "1900-01-01 00:00:00");
                    break;
                case "M": // minutes
                    sSQL = sSQL.Insert(iFirstPos + 9, endDate + " = convert(char(16),convert(datetime, " + endDate + "), 108), ");
                    sSQL = sSQL.Insert(iFirstPos + 9, startDate + " = convert(char(16),convert(datetime, " + startDate + "), 108), ");
                    sSQL = sSQL.Insert(iFirstPos + 9,"1900-01-01 00:00");
                    break;
                case "S": // seconds
                    sSQL = sSQL.Insert(iFirstPos + 9, endDate + " = convert(char(19),convert(datetime, " + endDate + "), 108), ");
                    sSQL = sSQL.Insert(iFirstPos + 9, startDate + " = convert(char(19),convert(datetime, " + startDate + "), 108), ");
                    sSQL = sSQL.Insert(iFirstPos + 9, "1900-01-01 00:00:00");
                    break;
            }
 
            return sSQL;
        }

        private string sSQLReplaceDATEADD(string sSQL)
        {
            string dateadd_summand;
            string s_interval;
            int i_interval;
            string d_date;
            int iPos;
            int iFirstPos;
 
            // Only the first DateAdd( is rewritten; 7 is the index of its "(".
            iFirstPos = sSQL.IndexOf("DateAdd(");
            if (iFirstPos < 0) 
                return sSQL;

            string str_inhalt = GetKlammernInhalt(sSQL, iFirstPos + 7);

            if (str_inhalt.Length == 0) 
            {
                return sSQL;
            }

            // Fewer than three pieces make arrParams[2] throw IndexOutOfRangeException; as in
            // DateDiff, commas inside the date argument are rejoined with ", ".
            string[] arrParams = str_inhalt.Split(",".ToCharArray());
            s_interval = arrParams[0].Replace("\"", "");

            i_interval = 0;
            d_date = arrParams[2];

            for (iPos = 3; iPos < arrParams.Length; iPos++)
            {
                d_date += ", " + arrParams[iPos];
            }

            // Text before the first minus is dropped, e.g. " -3" becomes "-3"; an amount without a
            // minus is kept with its spaces.
            if (arrParams[1].IndexOf("-") != -1)
            {
                dateadd_summand = arrParams[1].Substring(arrParams[1].IndexOf("-"));
            }
            else
            {
                dateadd_summand = arrParams[1];
            }

            // The arguments are removed, the brackets stay.
            sSQL = sSQL.Remove(iFirstPos + 8, str_inhalt.Length);

            // Matching is on the upper-cased text with spaces kept, so "m" and "M" both mean
            // month, "n" means minute, Y and W count as days, and an interval written as " m"
            // falls to the default.
            switch (s_interval.ToUpper().ToString())
            {
                case "SECOND":
                case "S":
                    s_interval = "ss";
                    break;
                case "MINUTE":
                case "N":
                    s_interval = "mi";
                    break;
                case "HOUR":
                case "H":
                    s_interval = "hh";
                    break;
                case "DAY":
                case "D":
                case "Y":
                case "W":
                    s_interval = "dd";
                    break;
                case "WORKDAY":
                    s_interval = "dd";
                    break;
                case "WEEK":
                case "WW":
                    s_interval = "wk";
                    break;
                case "MONTH":
                case "M":
                    s_interval = "mm";
                    break;
                case "YEAR":
                case "YYYY":
                    s_interval = "yy";
                    break;
                // Q and every unlisted interval, including unknown ones, is treated as quarter.
                default:  //Quartal
                    s_interval = "qq";
                    break;
            }

            // Both inserts use the same position, so the interval inserted second ends up before
            // the amount: DateAdd(mm,-3, convert(datetime, d))
            sSQL = sSQL.Insert(iFirstPos + 8, String.Concat(dateadd_summand, ", convert(datetime,", d_date, ")"));
            sSQL = sSQL.Insert(iFirstPos + 8, s_interval + ",");

            return sSQL;
        }

        private string sSQLReplaceDATE(string sString)
        {
            int posStrBedingung;
 
            // Every Date() becomes the server's current date as text in style 112, yyyymmdd.
            posStrBedingung = sString.IndexOf("Date()");
            if (posStrBedingung == -1) 
                return sString;
            else
                return sString.Replace("Date()","convert(varchar,GETDATE(),112)");
        }

        private string sSQLReplaceCHR(string sString)
        {
            int posStrBedingung;

            // Only the lower-case chr( is matched; each occurrence becomes char( with its argument
            // untouched.
            posStrBedingung = sString.IndexOf("chr(");
            if (posStrBedingung == -1) 
                return sString;
            else
                return sString.Replace("chr(", "char(");
        }

        /// <summary>
        /// CBool, CLng and CDbl become conversions to bit, int and float.
        /// </summary>
        private string sSQLReplaceCBOOL(string sString)
        {
            int posStrBedingung;

            posStrBedingung = sString.IndexOf("CBool(");
            if (posStrBedingung == -1)
                return sString;
            else
                return sString.Replace("CBool(", "CONVERT(bit, ");
        }

        private string sSQLReplaceCLNG(string sString)
        {
            int posStrBedingung;

            posStrBedingung = sString.IndexOf("CLng(");
            if (posStrBedingung == -1)
                return sString;
            else
                return sString.Replace("CLng(", "CONVERT(int, ");
        }

        private string sSQLReplaceCDBL(string sString)
        {
            int posStrBedingung;

            posStrBedingung = sString.IndexOf("CDbl(");
            if (posStrBedingung == -1)
                return sString;
            else
                return sString.Replace("CDbl(", "CONVERT(float, ");
        }


        private string sSQLReplaceHOUR(string sString)
        {
            int posStrBedingung;

            // The argument and closing bracket are reused, e.g. Hour(t) becomes DatePart(hour,t);
            // Minute( and Second( below work the same way.
            posStrBedingung = sString.IndexOf("Hour(");
            if (posStrBedingung == -1)
                return sString;
            else
                return sString.Replace("Hour(", "DatePart(hour,");
        }


        private string sSQLReplaceMINUTE(string sString)
        {
            int posStrBedingung;

            posStrBedingung = sString.IndexOf("Minute(");
            if (posStrBedingung == -1)
                return sString;
            else
                return sString.Replace("Minute(", "DatePart(minute,");
        }


        private string sSQLReplaceSECOND(string sString)
        {
            int posStrBedingung;

            posStrBedingung = sString.IndexOf("Second(");
            if (posStrBedingung == -1)
                return sString;
            else
                return sString.Replace("Second(", "DatePart(second,");
        }

        private string sSQLReplaceCSTR(string sString)
        {
            int posStrBedingung;

            // Example: CStr(n) becomes CONVERT(nvarchar(255), n).
            posStrBedingung = sString.IndexOf("CStr(");
            if (posStrBedingung == -1)
                return sString;
            else
                return sString.Replace("CStr(", "CONVERT(nvarchar(255), ");
        }

        /// <summary>
        /// DateValue(x) becomes convert(varchar,convert(datetime,(x)),112), the date as yyyymmdd
        /// like Date().
        /// </summary>
        private string sSQLReplaceDATEVALUE(string sSQL)
        {
            return ReplaceValueFunction(sSQL, "DateValue", 112);
        }

        /// <summary>
        /// TimeValue(x) becomes convert(varchar,convert(datetime,(x)),108), the time as hh:mi:ss.
        /// </summary>
        private string sSQLReplaceTIMEVALUE(string sSQL)
        {
            return ReplaceValueFunction(sSQL, "TimeValue", 108);
        }

        /// <summary>
        /// Shared by DateValue and TimeValue; style is the conversion style number placed before
        /// the final bracket.
        /// </summary>
        private string ReplaceValueFunction(string sSQL, string name, int style)
        {
            int posdatediff;

            // Loops until no call is left, since each pass removes one name; the tail is inserted
            // before the name is removed so that posdatediff still points at the call. Example for
            // DateValue(x): iLastPos = 0 + 9 + 1 + 2 = 12, giving DateValue(x)),112), then
            // (x)),112), then the full convert. An unclosed call puts iLastPos past the text
            // length and Insert throws.
            while ((posdatediff = sSQL.IndexOf(name + "(")) != -1)
            {
                // behind the ")" that closes the call
                int iLastPos = posdatediff + name.Length + GetKlammernInhalt(sSQL, posdatediff + name.Length).Length + 2;
                sSQL = sSQL.Insert(iLastPos, ")," + style + ")").Remove(posdatediff, name.Length)
                    .Insert(posdatediff, "convert(varchar,convert(datetime,");
            }
            return sSQL;
        }

        private string sTildeRplc(string sString)
        {
            // Runs only when "[|" occurs; then every "[|", "|]" and " - Kopie" in the text is
            // removed, e.g. [|Orders|] becomes Orders.
            if (sString.IndexOf("[|") == -1)
            {
                return sString;
            }

            sString = sString.Replace("[|", "");
            sString = sString.Replace("|]", "");
            sString = sString.Replace(" - Kopie","");

            return sString;
        }

        /// <summary>
        /// Takes the index of an opening bracket and returns the text up to its matching closing
        /// bracket, neither included. Example: "f(a(b))" from index 1 gives "a(b)". Without a match
        /// the rest of the text is returned, and an index at or past the last character gives an
        /// empty string.
        /// </summary>
        private string GetKlammernInhalt(string sString, int lErsteKlammerPosition)
        {
            int lKlammernCounter;
            int lCurChar;
            StringBuilder sbReturn = new StringBuilder();

            // The counter holds the depth of nested brackets inside; the ")" that brings it to -1
            // is the matching one.
            lKlammernCounter = 0;

            lCurChar = lErsteKlammerPosition;

            while (lCurChar < (sString.Length - 1))
            {
                lCurChar += 1;

                if (sString.Substring(lCurChar, 1) == ")")
                    lKlammernCounter = lKlammernCounter - 1;
                else if (sString.Substring(lCurChar, 1) == "(")
                    lKlammernCounter = lKlammernCounter + 1;

                if (lKlammernCounter == -1)
                    break;

                sbReturn.Append(sString.Substring(lCurChar, 1));
            }
            return sbReturn.ToString();
        }

        private void GetErsterWochentag(SQLServer sqlServerConn)
        {
            // An already set value is kept; called from the constructor the field is still -1, so
            // the result is always 7.
            var firstWeekday = this.sqlServerFirstWeekday;
            if (firstWeekday == -1)
            {
                firstWeekday = 7;
            }


            this.sqlServerFirstWeekday = firstWeekday;
        }
    }

}
