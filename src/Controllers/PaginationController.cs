/*
 * Lists item names from the master search index in pages of 100. Mindex renders the first page and
 * the page count into a view, and PostMethod returns the names for a requested page number as one
 * JSON string of paragraph tags. Each call runs its own query on a new search context.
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
using Sitecore.ContentSearch.SearchTypes;
using Sitecore.Data;
using Sitecore.Data.Items;

namespace LearningSitecore.Feature.BasicContent.Controllers
{
    public class PaginationController : Controller
    {
        // GET: Pagination
        public ActionResult Mindex()
        {

            PageListModel itemModel = new PageListModel();

            var searchIndex = ContentSearchManager.GetIndex("sitecore_master_index");
            using (var context = searchIndex.CreateSearchContext())
            {
                var SearchResults = context.GetQueryable<SearchResultItem>().GetResults();
                itemModel.itemNameCollection = new List<string>();
                itemModel.TotalPageCount = 0;
                if (SearchResults != null)
                {
                    // Ceiling division by the page size: 250 results give (250 + 99) / 100 = 3
                    // pages, and 0 results give 0.
                    itemModel.TotalPageCount = (SearchResults.Count() + 99) / 100;
                    foreach (var value in SearchResults.Take(100))
                    {
                        itemModel.itemNameCollection.Add(value.Document.Name);
                    }
                }
            }

            return View("~/Views/Blog/Pagination.cshtml", itemModel);
        }

        /// <summary>
        /// Ignores searchTerm and returns a predicate that matches every document.
        /// </summary>
        public static Expression<Func<SearchModel, bool>> GetSearchPredicate(string searchTerm = null)
        {
            return PredicateBuilder.True<SearchModel>();
        }


        public JsonResult PostMethod(string PageInt)
        {
            string value = "";

            var searchIndex = ContentSearchManager.GetIndex("sitecore_master_index");
            using (var context = searchIndex.CreateSearchContext())
            {
                var SearchResults = context.GetQueryable<SearchResultItem>().GetResults();
                // Pages are 1-based: PageInt "3" gives 2, so the loop skips 200 results and takes
                // the next 100.
                int skipItemCount = Convert.ToInt16(PageInt) - 1;
                if (SearchResults != null)
                {
                    foreach (var item in SearchResults.Skip(skipItemCount * 100).Take(100).ToList())
                    {
                        value += "<p>" + item.Document.Name + "</p>";
                    }
                }
            }

            // DenyGet makes the framework refuse to return this JSON to GET requests.
            return Json(value, JsonRequestBehavior.DenyGet);
        }
    }
}
