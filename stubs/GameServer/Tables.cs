using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// The game's tables, read as the client reads them (ResourceManager.LoadText: Resources/NAME.txt
    /// beside the program, or its content patch). The server reads its own columns of them, some of
    /// which the client's row classes leave out.
    /// </summary>
    public class Tables
    {
        private readonly Dictionary<string, Table> m_Tables = new Dictionary<string, Table>();

        /// <summary>The table of Resources/name.txt; empty if the file is missing.</summary>
        public Table this[string name]
        {
            get
            {
                Table table;
                if (!m_Tables.TryGetValue(name, out table))
                {
                    table = new Table(ResourceManager.LoadText(name) ?? new string[0]);
                    m_Tables[name] = table;
                }
                return table;
            }
        }
    }
}
