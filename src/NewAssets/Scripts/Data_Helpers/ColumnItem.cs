using System;

namespace NewAssets.Scripts.Data_Helpers
{
    /// <summary>
    /// A column to read from a config, and the type of its cells.
    /// </summary>
    public class ColumnItem
    {
        public ColumnItem(string columnName, Type columnType)
        {
            ColumnName = columnName;
            ColumnType = columnType;
        }

        public string ColumnName { get; private set; }

        public Type ColumnType { get; private set; }
    }
}
