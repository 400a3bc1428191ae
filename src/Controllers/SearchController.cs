/*
 * Searches the master index for items under one fixed parent whose title or body contains a term,
 * and returns them as JSON. DoSearch builds the predicate with GetSearchPredicate, queries
 * SearchModel documents, copies each hit into a SearchResult and wraps the list through
 * ResultJson.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using LearningSitecore.Feature.BasicContent.Models;
using Sitecore;
using Sitecore.ContentSearch;
using Sitecore.ContentSearch.Linq;
using Sitecore.ContentSearch.Linq.Utilities;
using Sitecore.Data;
using Sitecore.Data.Items;
using Sitecore.Mvc.Presentation;

namespace LearningSitecore.Feature.BasicContent.Controllers
{
    public class SearchController : Controller
    {
        public ActionResult DoSearch(string searchItem)
        {
            var searchResult = new SearchResults
            {
                Results = new List<SearchResult>()
            };

            var index = ContentSearchManager.GetIndex("sitecore_master_index");
            var predicate = GetSearchPredicate(searchItem);
            using (var c = index.CreateSearchContext())
            {
                var query = c.GetQueryable<SearchModel>().Where(predicate);
                var results = query.GetResults();

                foreach (var hit in results.Hits)
                {
                    // Parent is not copied, so it stays null in each returned SearchResult.
                    searchResult.Results.Add(
               new SearchResult()
               {
                   Id = hit.Document.Id,
                   Title = hit.Document.Title,
                   Body = hit.Document.Body,
                   Author = hit.Document.Author,
                   Date = hit.Document.Date
               });
                }
            }

            return ResultJson(searchResult);
        }

        public JsonResult ResultJson(object data)
        {
            // DenyGet makes the framework refuse this response to GET requests.
            return new JsonResult()
            {
                JsonRequestBehavior = JsonRequestBehavior.DenyGet,
                Data = data
            };
        }

        public static Expression<Func<SearchModel, bool>> GetSearchPredicate(string searchTerm)
        {
            // An empty term starts from True, so the two OR steps leave it true and only the
            // parent filter applies; a non-empty term such as "news" starts from False, giving
            // (title contains "news" OR body contains "news") AND parent matches.
            var predicate = string.IsNullOrEmpty(searchTerm) ? PredicateBuilder.True<SearchModel>() : PredicateBuilder.False<SearchModel>();

            predicate = PredicateBuilder.Or(predicate, x => x.Title.Contains(searchTerm));
            predicate = PredicateBuilder.Or(predicate, x => x.Body.Contains(searchTerm));
            predicate = PredicateBuilder.And(predicate, x => x.Parent.Equals("c565906f2ac54385954f1dabac8eeaa3"));
            return predicate;
        }
    }
}
