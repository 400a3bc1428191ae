/*
 * Holds the item names shown on the first page and the total page count.
 */
namespace LearningSitecore.Feature.BasicContent.Models
{
    using System.Collections.Generic;

    public class PageListModel
    {
        public List<string> itemNameCollection { get; set; }

        public int TotalPageCount { get; set; }
    }
}
