/*
 * Splits a flat string into rows and columns. Rows are separated by "#$" and the columns within
 * each row by "#n".
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
namespace JalsaVik.Common
{
    public class G
    {
        //单元数据分割符 #n
        public static string _ = "#n";

        //单元分割符 #$
        public static string P = "#$";

        #region Methods
        public static List<string[]> GetSplit(string result)
        {
            //切割数据
            List<string[]> list = new List<string[]>();

            // Null or empty input returns an empty list, not a list with one row.
            if (result == null || string.IsNullOrEmpty(result))
                return list;

            // For example, "a#nb#$c" becomes the rows "a#nb" and "c", then the columns [a, b] and
            // [c].
            string[] rows = Regex.Split(result, "[#][$]");
            foreach (string row in rows)
            {
                string[] cols = Regex.Split(row, "[#][n]");
                list.Add(cols);
            }

            return list;
        }
        #endregion
    }
}
