using System.Collections.Generic;

namespace NewAssets.Scripts.Data_Helpers
{
    /// <summary>
    /// A config row: its cells in the order of its columns.
    /// </summary>
    public class MyDataRow
    {
        private readonly List<ColumnItem> _columns;

        public MyDataRow(List<ColumnItem> columns, object[] itemArray)
        {
            _columns = columns;
            ItemArray = itemArray;
        }

        public object[] ItemArray { get; private set; }

        public string this[string columnName]
        {
            get { return ItemArray[_columns.FindIndex(c => c.ColumnName == columnName)].ToString(); }
        }
    }
}
