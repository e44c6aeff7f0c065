/*
 * Holds the rows a config read builds, in document order.
 */
using System.Collections.Generic;

namespace NewAssets.Scripts.Data_Helpers
{
    public class MyDataTable
    {
        public readonly List<MyDataRow> Rows = new List<MyDataRow>();
    }
}
