/*
 * One dataset handed to SelectDatasetContentsWindow: its entries, one string per column.
 */
using System.Collections.Generic;

namespace SharedClasses
{
    public class InitToolDataset
    {
        public List<string> ContentList;
    }
}
