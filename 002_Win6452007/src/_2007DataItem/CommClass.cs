/*
 * Static helpers for the data-item tree: a row schema shared by the node tables, a hex-to-int
 * parse, and a phase-name lookup.
 */
using System;
using System.Data;

namespace Win645_2007._2007DataItem
{
    class CommClass
    {
        /// <summary>
        /// Returns an empty table with 13 untyped columns; DataItem05 fills and merges rows of
        /// exactly this shape, so the column names must match there.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("NAME_CN");
            dt.Columns.Add("NAME_EN");
            dt.Columns.Add("FORMAT");
            dt.Columns.Add("UNIT");
            dt.Columns.Add("LENGTH");
            dt.Columns.Add("FLAG");
            dt.Columns.Add("ITEM_NAME_CN");
            dt.Columns.Add("ITEM_NAME_EN");
            dt.Columns.Add("ReadResult");
            dt.Columns.Add("ReadValue");
            dt.Columns.Add("SetResult");
            dt.Columns.Add("SetValue");
            return dt;
        }
        /// <summary>
        /// Parses the text as base 16, so "1A" gives 26; input that fails to parse yields 0 instead
        /// of an exception.
        /// </summary>
        public static int GetIntFromString(string str)
        {
            int returnValue = 0;
            try
            {
                returnValue = Convert.ToInt32(str, 16);
            }
            catch
            {
            }
            return returnValue;
        }
        /// <summary>
        /// "01", "02" and "03" map to phases A, B and C; any other code gives an empty string.
        /// </summary>
        public static string GetPhaseByID(string ID_2)
        {
            string str = "";
            switch (ID_2)
            {
                case "01": str = "A相"; break;
                case "02": str = "B相"; break;
                case "03": str = "C相"; break;
            }
            return str;
        }
    }
}
