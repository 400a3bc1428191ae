/*
 * Wraps the list of hits so the JSON response has a Results property.
 */
using System.Collections.Generic;

namespace LearningSitecore.Feature.BasicContent.Models
{
    public class SearchResults
    {
        public List<SearchResult> Results { get; set; }
    }
}
