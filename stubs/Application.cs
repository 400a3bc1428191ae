// Stand-in for Sitecore's part of the site: on start it registers the MVC route, loads content.xml into
// Sitecore.Context.Database and sets the Blog List rendering's datasource to the item that the file names.
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Xml.Linq;
using Sitecore.Data;
using Sitecore.Mvc.Presentation;

namespace Sitecore.Web
{
    public class Application : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}");
            var content = XElement.Load(Path.Combine(HttpRuntime.AppDomainAppPath, "../stubs/content.xml"));
            var database = new Database(content);
            Sitecore.Context.Database = database;
            RenderingContext.Current.Rendering.Item = database.Items.GetItem((string)content.Attribute("datasource"));
        }
    }
}
