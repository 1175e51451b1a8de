using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// One of the game's tab-separated tables: a line of column names, a line of column types, "//"
    /// comment lines, then one row per line.
    /// </summary>
    public class Table
    {
        public readonly List<Dictionary<string, string>> Rows = new List<Dictionary<string, string>>();

        public Table(string[] lines)
        {
            if (lines.Length == 0)
            {
                return;
            }
            string[] columns = lines[0].Split('\t');
            for (int i = 2; i < lines.Length; i++)
            {
                if (lines[i].StartsWith("//"))
                {
                    continue;
                }
                string[] cells = lines[i].Split('\t');
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int c = 0; c < columns.Length; c++)
                {
                    row[columns[c]] = c < cells.Length ? cells[c] : string.Empty;
                }
                Rows.Add(row);
            }
        }

        /// <summary>The first row whose column holds the number; null if none.</summary>
        public Dictionary<string, string> Find(string column, int value)
        {
            foreach (Dictionary<string, string> row in Rows)
            {
                if (Int(row, column) == value)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>A cell as a number; 0 when empty or not a number.</summary>
        public static int Int(Dictionary<string, string> row, string column)
        {
            string text;
            int value;
            return row != null && row.TryGetValue(column, out text) && int.TryParse(text, out value) ? value : 0;
        }
    }
}
