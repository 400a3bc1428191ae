/*
 * Builds blog models for Sitecore MVC views: BlogList reads the rendering's datasource item and
 * treats its children as posts, and BlogDetail loads one item named by the id query-string value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Sitecore;
using Sitecore.Data;
using Sitecore.Data.Items;
using Sitecore.Mvc.Presentation;
using Sitecore.Web.UI.WebControls;
using LearningSitecore.Feature.BasicContent.Models;

namespace LearningSitecore.Feature.BasicContent.Controllers
{
    public class BlogController : Controller
    {
        public ActionResult BlogList()
        {
            var _dataSource = RenderingContext.Current.Rendering.Item;
            var _model = new BlogListModel();
            _model.Title = FieldRenderer.Render(_dataSource, "Title");
            // Select is deferred, so the children are read and each field rendered only when the
            // view enumerates Posts, and again on every enumeration.
            _model.Posts = _dataSource.Children.Select(c =>
            {
                return new BlogListModel.Post()
                {
                    Id = c.ID.ToString(),
                    Title = FieldRenderer.Render(c, "Title"),
                    Body = FieldRenderer.Render(c, "Body"),
                    Author = FieldRenderer.Render(c, "Author"),
                    Date = FieldRenderer.Render(c, "Date"),
                };
            });
            return View("~/Views/Blog/List.cshtml", _model);
        }

        public ActionResult BlogDetail()
        {
            string Id = "";

            if (!string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                Id = Request.QueryString["id"];
            }
            // A missing or empty id leaves Id as the empty string, which is passed to GetItem
            // unchanged.
            var _dataSource = Context.Database.Items.GetItem(Id);

            var _blogDetailModel = new BlogDetailModel();
            _blogDetailModel.Id = Id;
            // The item indexer yields raw field values, unlike the list action, which stores
            // FieldRenderer output.
            _blogDetailModel.Title = _dataSource["Title"];
            _blogDetailModel.Body = _dataSource["Body"];
            _blogDetailModel.Author = _dataSource["Author"];
            _blogDetailModel.Date = _dataSource["Date"];
            return View("~/Views/Blog/Detail.cshtml", _blogDetailModel);
        }
    }
}
