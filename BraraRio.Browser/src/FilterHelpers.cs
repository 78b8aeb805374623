/*
 * Turns text typed into a column filter into SQL WHERE fragments and checks that text.
 * DataTypeSegments splits the input into ';'-separated segments, and DataTypeRangeSplit splits
 * each segment into a from/to pair. Each value becomes a comparison through SQLFilterCondition,
 * which doubles single quotes via SQLHelpers.CorrectParam. Special inputs such as "TRUE = TRUE" or
 * the null and empty strings from the resources return ready templates. Several of these templates
 * keep a {0} placeholder for the caller to fill.
 */
namespace BraraRio.Browser
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.RegularExpressions;

    using BraraRio.Browser.Properties;

    public class FilterHelpers
    {
        public enum SQLOperators
        {
            Equal,
            NotEqual,
            Bigger,
            Smaller,
            BiggerEqual,
            SmallerEqual,
            In,
            NotIn,
            Like,
            NotLike,
            IsNull,
            IsNotNull
        }

        /// <summary>
        /// ';' separates segments, '-' and ':' separate range ends, '*' is the LIKE wildcard and
        /// '^' marks an exact match; ':' also serves as the time delimiter.
        /// </summary>
        public const char DELIMITERSEGMENT = ';';
        public const char DELIMITERRANGE1 = '-';
        public const char DELIMITERRANGE2 = ':';
        public const char DELIMITERLIKE = '*';
        public const char DELIMITEREXACT = '^';
        public const char DELIMITERDATE = '.';
        public const char DELIMITERTIME = ':';

        public static string[] DataTypeSegments(string filterText, char delimiter)
        {
            // Matches each stretch between two delimiters, or between a delimiter and either end
            // of the text, made only of word characters, *, ^, -, :, period and spaces. A segment
            // holding any other character yields no match and is dropped. Example with ';': "1;
            // 5-7;;x,y" gives "1" and "5-7".
            string pattern = string.Format(@"(?<=^|\{0})[\w*^\-:. ]*?(?=\{0}|$)", delimiter);
            MatchCollection matches = Regex.Matches(filterText, pattern);
            List<string> elements = new List<string>();

            foreach (Match match in matches)
            {
                string element = match.Captures[0].Value.Trim();
                if (element.Length > 0)
                {
                    elements.Add(element);
                }
            }

            return elements.ToArray();
        }

        /// <summary>
        /// Teilt ein Segment "von-bis" oder "von:bis" in seine beiden Werte; sonst das Segment allein.
        /// Ein "-" am Anfang eines Wertes ist sein Vorzeichen.
        /// </summary>
        public static string[] DataTypeRangeSplit(string segment)
        {
            // Examples: "5-7" gives 5 and 7, "-3--1" gives -3 and -1, and "1.5:2" gives 1.5 and 2.
            // By contrast, "-5" or "1-2-3" stays a single value.
            Match match = Regex.Match(segment, @"^\s*(-?[^\-:]+?)\s*[\-:]\s*(-?[^\-:]+?)\s*$");
            return match.Success ? new[] { match.Groups[1].Value, match.Groups[2].Value } : new[] { segment.Trim() };
        }

        /// <summary>
        /// Prüft die Filtereingabe einer Zahlenspalte: ohne Sonderfilter muss jeder Wert jedes Segments und Bereichs
        /// gültig sein. Liefert die Fehlermeldung (error mit dem Wert) oder null.
        /// </summary>
        public static string DataTypeNumericValidate(string inputText, Func<string, bool> valid, string error)
        {
            // Special filters recognised by DataTypeNumericFilter skip every check. Otherwise the
            // first value rejected by valid is returned after the error prefix; for example,
            // "1;3-x" with an integer check yields error + "x".
            if (DataTypeNumericFilter("", inputText) != null)
                return null;
            string[] segments = DataTypeSegments(inputText, DELIMITERSEGMENT);
            // Text that yields no segment at all, such as ";;" or "a/b", is reported as a whole.
            if (segments.Length == 0)
                return error + inputText;
            foreach (string segment in segments)
                foreach (string value in DataTypeRangeSplit(segment))
                    if (!valid(value))
                        return error + value;
            return null;
        }

        /// <summary>
        /// Die SQL-Bedingung der Segmente einer Zahlenspalte, mit OR verbunden: ein Wert gleich, ein Bereich von-bis.
        /// </summary>
        public static string DataTypeNumericCondition(string fieldName, string filterText)
        {
            List<string> conditions = new List<string>();
            foreach (string segment in DataTypeSegments(filterText, DELIMITERSEGMENT))
            {
                string[] values = DataTypeRangeSplit(segment);
                // Example for field price and "1;3-5": (price = '1' OR (price >= '3' AND price <=
                // '5')). A value ending in '*' becomes a LIKE comparison instead.
                conditions.Add(values.Length == 1 ? SQLFilterCondition(fieldName, values[0], SQLOperators.Equal)
                    : "(" + SQLFilterCondition(fieldName, values[0], SQLOperators.BiggerEqual) + " AND " + SQLFilterCondition(fieldName, values[1], SQLOperators.SmallerEqual) + ")");
            }
            return conditions.Count == 0 ? null : "(" + string.Join(" OR ", conditions) + ")";
        }

        public static string DataTypeNullFilter(string fieldName, string inputText)
        {
            // Only the exact resource string matches; the returned template keeps {0} for the
            // caller to fill with the field name.
            if (inputText.Equals(Resources.DataTypeNullFilterString))
            {
                return "({0} IS NULL OR {0} = '')";
            }

            return null;
        }

        public static string DataTypeTimeNullFilter(string fieldName, string inputText)
        {
            // Same template as DataTypeNullFilter, keyed on the time resource string.
            if (inputText.Equals(Resources.DataTypeTimeNullFilterString))
            {
                return "({0} IS NULL OR {0} = '')";
            }

            return null;
        }

        public static string SQLFilterEncapsulate(string sql)
        {
            // 1=2 is always false, so the group holds only through what sql adds: "OR a = '1'"
            // gives "(1=2 OR a = '1')".
            return $"(1=2 {sql})";
        }

        private static string SQLFilterString(string val)
        {
            // Turns the '*' wildcard typed by users into the SQL LIKE wildcard '%'.
            return val.Replace("*", "%");
        }

        public static string SQLFilterDate(DateTime date)
        {
            // Quoted year-month-day, with no zero padding of month or day.
            return $"'{date.Year}-{date.Month}-{date.Day}'";
        }

        public static string SQLFilterTime(TimeSpan time)
        {
            // Uses only the hours, minutes and seconds parts, unpadded; whole days are dropped, so
            // 1 day 2 h 5 min gives '2:5:0'.
            return $"'{time.Hours}:{time.Minutes}:{time.Seconds}'";
        }

        public static string SQLFilterSplitOperator(string filterText, ref SQLOperators operation)
        {
            // filterText must not be empty. A leading '^' sets Equal and is removed. A leading '*'
            // sets Like and is removed together with a trailing '*', so "*abc*" gives "abc" and
            // "*" alone gives an empty string. Any other first character leaves both text and
            // operation unchanged.
            if (filterText[0] == FilterHelpers.DELIMITEREXACT)
            {
                operation = SQLOperators.Equal;
                filterText = filterText.Substring(1);
            }
            else
            {
                if (filterText[0] == FilterHelpers.DELIMITERLIKE)
                {
                    if (filterText.Length > 1)
                    {
                        filterText = filterText.Substring(1);
                    }

                    operation = SQLOperators.Like;

                    if (filterText[filterText.Length - 1] == FilterHelpers.DELIMITERLIKE)
                    {
                        filterText = filterText.Substring(0, filterText.Length - 1);
                    }
                }
            }

            return filterText;
        }

        public static string SQLFilterCondition(string fieldName, string filterText, SQLOperators operation)
        {
            // Fields whose name contains '/' ignore the operator and test whether the text occurs
            // anywhere in the field wrapped in '|'. For example, "A" gives PATINDEX('%A%','|' +
            // isnull(f, '') + '|') > 0.
            if (fieldName.Contains("/"))
            {
                return $"PATINDEX('%{SQLHelpers.CorrectParam(filterText)}%','|' + isnull({fieldName}, '') + '|') > 0";
            }

            // A trailing '*' forces LIKE with '%', so "ab*" gives field LIKE 'ab%'; only the
            // trailing star is converted. filterText must hold at least one character here.
            if (filterText[filterText.Length - 1] == FilterHelpers.DELIMITERLIKE)
            {
                filterText = $"{filterText.Substring(0, filterText.Length - 1)}%";
                operation = SQLOperators.Like;
            }

            // Quotes are doubled after the wildcard step, so every branch below gets the escaped
            // text.
            filterText = SQLHelpers.CorrectParam(filterText);

            switch (operation)
            {
                case SQLOperators.Equal:
                    return $"{fieldName} = '{filterText}'";
                case SQLOperators.NotEqual:
                    return $"{fieldName} <> '{filterText}'";
                case SQLOperators.Bigger:
                    return $"{fieldName} > '{filterText}'";
                case SQLOperators.Smaller:
                    return $"{fieldName} < '{filterText}'";
                case SQLOperators.BiggerEqual:
                    return $"{fieldName} >= '{filterText}'";
                case SQLOperators.SmallerEqual:
                    return $"{fieldName} <= '{filterText}'";
                case SQLOperators.In:
                    return $"{fieldName} IN ('{filterText}')";
                case SQLOperators.NotIn:
                    return $"{fieldName} NOT IN ('{filterText}')";
                case SQLOperators.Like:
                    return $"{fieldName} LIKE '{filterText}'";
                case SQLOperators.NotLike:
                    return $"{fieldName} NOT LIKE '{filterText}'";
                // IsNull and IsNotNull ignore filterText; an operator not listed gives an empty
                // string.
                case SQLOperators.IsNull:
                    return $"({fieldName} IS NULL OR {fieldName} = '')";
                case SQLOperators.IsNotNull:
                    return $"{fieldName} IS NOT NULL";
            }
            return "";
        }

        public static string ValidateCurrency(string expression)
        {
            // Accepts an optional minus, digits and at most one period. "12.50" and "-.5" pass and
            // are returned, while "1,5" gives an empty string. The empty string, "-" and "." also
            // match.
            if (Regex.IsMatch(expression, @"^-?([0-9]*\.?[0-9]*|[0-9]+)$"))
            {
                return expression;
            }

            return string.Empty;
        }

        public static bool ContainsInteger(string filterText)
        {
            int temp;
            // True only if the whole text parses as an int: "12" passes, while "a12" and "1.5" do
            // not.
            return int.TryParse(filterText, out temp);
        }

        public static string DataTypeRegEx(string value, string pattern)
        {
            Regex regex = new Regex(pattern);

            // The pattern is unanchored unless it anchors itself, so a match anywhere in value
            // returns value.
            return regex.IsMatch(value) ? value : string.Empty;
        }

        public static string DataTypeTooltip
        {
            get
            {
                return "^ single char\r\n* multiple char\r\n; segment delimiter\r\n: range delimiter\r\n  \r\n\r\n\r\ndependent on filtered column,\r\nuse combination of values";
            }
        }

        public static string DataTypeFilterValidate(string inputText)
        {
            StringBuilder validatedInput = new StringBuilder();
            foreach (char c in inputText)
            {
                // Keeps letters, digits, *, ^, comma, ;, -, :, period and space. The '|' signs in
                // the class are literal, so '|' is kept too; for example, "a/b|c" gives "ab|c".
                if (Regex.IsMatch(c.ToString(), @"[\p{L}|0-9|\*|\^|\,|;|\-|:|\.| ]"))
                {
                    validatedInput.Append(c);
                }
            }

            return validatedInput.ToString();
        }

        public static string DataTypeStringFilter(string fieldName, string inputText)
        {
            // "TRUE = TRUE" is passed through. "STRCON" gives a LIKE template over une_id_a and
            // une_id_b joined by a space, ", " or "-", with {0} for the pattern. The resource
            // empty-string gives LEN(field) = 0, and anything else returns null, meaning no
            // special filter.
            switch (inputText)
            {
                case "TRUE = TRUE":
                    return inputText;

                case "STRCON":
                    return "ISNULL(une_id_a, '') + ' ' + ISNULL(une_id_b, '') LIKE '{0}' OR ISNULL(une_id_a, '') + ', ' + ISNULL(une_id_b, '') LIKE '{0}' OR ISNULL(une_id_a, '') + '-' + ISNULL(une_id_b, '') LIKE '{0}'";
            }

            if (inputText == Resources.DataTypeStringEmptyString)
            {
                return "LEN(" + fieldName + ") = 0";
            }

            return null;
        }

        public static string DataTypeNumericFilter(string fieldName, string inputText)
        {
            // Returns a template only for "TRUE = TRUE" or the resource null string. Ordinary
            // input gives null, and DataTypeNumericValidate then checks it value by value.
            switch (inputText)
            {
                case "TRUE = TRUE":
                    return inputText;
            }

            if (inputText == Resources.DataTypeNumericNullString)
            {
                return "({0} IS NULL OR {0} = '')";
            }

            return null;
        }

        public static string DateTypeNumericFilterValidation(string inputText, string allowAlsoChar)
        {
            int temp;

            // Text containing a '.' is kept unchanged. Otherwise, text that is non-empty and not
            // an integer loses its last character, so "12a" becomes "12" but "1ab" only becomes
            // "1a".
            if (inputText.IndexOf(DELIMITERDATE) > -1)
            {
                return inputText;
            }

            return !int.TryParse(inputText, out temp) && inputText.Length > 0 ? inputText.Substring(0, inputText.Length - 1) : inputText;
        }
    }
}
