/*
 * One search hit as returned in JSON; the search action fills every property except Parent.
 */
namespace LearningSitecore.Feature.BasicContent.Models
{
    public class SearchResult
    {
        public string Parent { get; set; }
        public string Id { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public string Author { get; set; }
        public string Date { get; set; }
    }
}
