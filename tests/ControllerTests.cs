/*
 * Checks the blog, search and pagination controllers against an in-memory content tree. The
 * constructor puts that tree into the static Sitecore.Context.Database and makes its blog folder
 * the current rendering's datasource. xUnit creates a new instance for each test, so every test
 * starts from a freshly built tree with new random ids for all items but the folder and the Tips
 * post. Expected values follow from the tree's shape: posts are expected in document order, and
 * the pagination tests rely on the 150 items being listed depth-first.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Xml.Linq;
using LearningSitecore.Feature.BasicContent.Controllers;
using LearningSitecore.Feature.BasicContent.Models;
using Sitecore;
using Sitecore.Data;
using Sitecore.Mvc.Presentation;
using Xunit;

namespace LearningSitecore.Feature.BasicContent.Tests
{
    public class ControllerTests
    {
        private const string BlogFolderId = "c565906f-2ac5-4385-954f-1dabac8eeaa3";
        private const string TipsId = "8f1d7a52-3c0b-4a57-9a4e-2f6a1c0d9b11";

        // 150 items: Home, holding the blog folder with three posts, then 145 more.
        public ControllerTests()
        {
            // These 145 items sit under Home after the blog folder, so Item i lands at list
            // position i + 5, after Home, Blog and the three posts.
            var more = string.Concat(Enumerable.Range(0, 145).Select(i => $"<item id='{Guid.NewGuid()}' name='Item {i}' />"));
            Context.Database = new Database(XElement.Parse($@"<content>
                <item id='{Guid.NewGuid()}' name='Home' Title='Sitecore home' Body='The index'>
                    <item id='{BlogFolderId}' name='Blog' Title='Blog'>
                        <item id='{TipsId}' name='Tips' Title='Sitecore tips' Body='Use the index' Author='Ann' Date='2026-01-02' />
                        <item id='{Guid.NewGuid()}' name='Search' Title='Search with Sitecore' Body='LINQ' />
                        <item id='{Guid.NewGuid()}' name='Views' Title='Views' Body='Razor pages' />
                    </item>
                    {more}
                </item>
            </content>"));
            // BlogList takes its datasource from here, and the test expects the folder's own
            // Title, Blog, as the model title.
            RenderingContext.Current.Rendering.Item = Context.Database.Items.GetItem(BlogFolderId);
        }

        [Fact]
        public void BlogList_GivesTheDatasourceTitleAndItsPosts()
        {
            var result = (ViewResult)new BlogController().BlogList();

            var model = (BlogListModel)result.Model;
            Assert.Equal("~/Views/Blog/List.cshtml", result.ViewName);
            Assert.Equal("Blog", model.Title);
            Assert.Equal(new[] { "Sitecore tips", "Search with Sitecore", "Views" }, model.Posts.Select(p => p.Title));
            var tips = model.Posts.First();
            Assert.Equal(new[] { TipsId, "Use the index", "Ann", "2026-01-02" }, new[] { tips.Id, tips.Body, tips.Author, tips.Date });
        }

        [Fact]
        public void BlogDetail_GivesTheItemOfTheQueryStringId()
        {
            var controller = new BlogController();
            var request = new HttpRequest("", "http://localhost/Blog/BlogDetail", "id=" + TipsId);
            var httpContext = new HttpContextWrapper(new HttpContext(request, new HttpResponse(TextWriter.Null)));
            // Controller.Request is read through this context, so the query string above reaches
            // BlogDetail only by way of it.
            controller.ControllerContext = new ControllerContext(httpContext, new RouteData(), controller);

            var result = (ViewResult)controller.BlogDetail();

            var model = (BlogDetailModel)result.Model;
            Assert.Equal("~/Views/Blog/Detail.cshtml", result.ViewName);
            Assert.Equal(new[] { TipsId, "Sitecore tips", "Use the index", "Ann", "2026-01-02" }, new[] { model.Id, model.Title, model.Body, model.Author, model.Date });
        }

        // Home's title and body hold the terms too, but it is outside the blog folder.
        [Theory]
        [InlineData("Sitecore", "Sitecore tips|Search with Sitecore")]
        [InlineData("index", "Sitecore tips")]
        [InlineData(null, "Sitecore tips|Search with Sitecore|Views")]
        public void DoSearch_GivesThePostsOfTheBlogFolderWhoseTitleOrBodyHoldsTheTerm(string term, string titles)
        {
            var result = (JsonResult)new SearchController().DoSearch(term);

            var results = ((SearchResults)result.Data).Results;
            Assert.Equal(titles.Split('|'), results.Select(r => r.Title));
            // Tips comes first in every case because it matches each term and the expected order
            // is the posts' document order.
            Assert.Equal(TipsId, results.First().Id);
        }

        [Fact]
        public void Mindex_GivesTheFirstHundredNamesAndCountsThePartialPage()
        {
            var result = (ViewResult)new PaginationController().Mindex();

            var model = (PageListModel)result.Model;
            Assert.Equal("~/Views/Blog/Pagination.cshtml", result.ViewName);
            // The tree's 150 items at 100 per page give 2 pages, the second holding only 50 names.
            Assert.Equal(2, model.TotalPageCount);
            Assert.Equal(100, model.itemNameCollection.Count);
            Assert.Equal(new[] { "Home", "Blog", "Tips" }, model.itemNameCollection.Take(3));
        }

        [Fact]
        public void PostMethod_GivesTheNamesOfThatPage()
        {
            var result = new PaginationController().PostMethod("2");

            // Page 2 covers list positions 100 to 149, which hold Item 95 to Item 144 because Item
            // i sits at position i + 5.
            Assert.Equal(string.Concat(Enumerable.Range(95, 50).Select(i => $"<p>Item {i}</p>")), result.Data);
        }
    }
}
