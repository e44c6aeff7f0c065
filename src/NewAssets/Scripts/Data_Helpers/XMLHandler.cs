using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace NewAssets.Scripts.Data_Helpers
{
    /// <summary>
    /// The base of the config readers: an XML config under Resources/Configs whose root holds one element
    /// a row, the row's cells being its attributes by column name.
    /// </summary>
    public abstract class XMLHandler
    {
        private string _configPath;
        private XDocument _document;

        protected void _initPaths(string configName)
        {
            _configPath = "Configs/" + configName;
        }

        public virtual void ReadObjectsListFromConfig()
        {
            _document = XDocument.Parse(Resources.Load<TextAsset>(_configPath).text);
        }

        public abstract void ClearCache();

        /// <summary>
        /// The rows with the columns' cells (empty text where a row has none) as the columns' types; the two
        /// strings the caller passes change nothing here.
        /// </summary>
        protected MyDataTable _readXml(List<ColumnItem> columns, string filterColumn, string filterValue)
        {
            var table = new MyDataTable();
            foreach (XElement element in _document.Root.Elements())
            {
                table.Rows.Add(new MyDataRow(columns, columns.Select(c => Convert.ChangeType((string)element.Attribute(c.ColumnName) ?? string.Empty, c.ColumnType, CultureInfo.InvariantCulture)).ToArray()));
            }
            return table;
        }
    }
}
