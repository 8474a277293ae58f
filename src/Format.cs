using System;
using System.Globalization;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Text forms of values.
    /// </summary>
    public static class Format
    {
        /// <summary>
        /// ISO 8601 sortable form, yyyy-MM-ddTHH:mm:ss, in the invariant culture.
        /// </summary>
        public static string FormatISODateTime(DateTime dateTime)
        {
            return dateTime.ToString("s", CultureInfo.InvariantCulture);
        }
    }
}
