using System;
using System.Linq;

namespace BraraRio.TomTomService
{
    public partial class TomTomServiceException
    {
        /// <summary>
        /// Meldung des Dienstes, darunter je Fehler eine Zeile.
        /// </summary>
        private static string Append(string resultMessage, TomTomTripService.ErrorInfo[] errors)
        {
            return string.Join(Environment.NewLine, new[] { resultMessage }.Concat(errors.Select(ExpandIds)));
        }

        /// <summary>
        /// Fehlertext mit den IDs an den Stellen {0}, {1} ...
        /// </summary>
        private static string ExpandIds(TomTomTripService.ErrorInfo error)
        {
            var text = error.message ?? string.Empty;
            var ids = error.ids ?? new string[0];
            for (int i = 0; i < ids.Length; i++)
            {
                text = text.Replace("{" + i + "}", ids[i]);
            }

            return text;
        }
    }
}
