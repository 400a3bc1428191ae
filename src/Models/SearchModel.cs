/*
 * Maps search-index fields onto typed properties so LINQ queries against the index can filter on
 * them and read them.
 */
using Sitecore.ContentSearch;
using Sitecore.ContentSearch.SearchTypes;

namespace LearningSitecore.Feature.BasicContent.Models
{
    public class SearchModel : SearchResultItem
    {
        [IndexField("_name")]

        public virtual string ItemName { get; set; }

        [IndexField("_uniqueid")]

        public virtual string Id { get; set; }

        /// <summary>
        /// Holds the parent item's id as stored in the index; the search predicate compares it to a
        /// fixed ID string.
        /// </summary>
        [IndexField("_parent")]

        public virtual string Parent { get; set; }

        [IndexField("title_t")]

        public virtual string Title { get; set; }

        [IndexField("body_t")]

        public virtual string Body { get; set; }

        [IndexField("author_t")]
        public virtual string Author { get; set; }

        [IndexField("date_tdt")]
        public virtual string Date { get; set; }
    }
}
