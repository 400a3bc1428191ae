// Stand-in for Sitecore's MVC presentation: the current rendering, whose datasource item the host sets, and a field renderer that gives the field's value.
using Sitecore.Data.Items;

namespace Sitecore.Mvc.Presentation
{
    public class RenderingContext
    {
        public static RenderingContext Current { get; } = new RenderingContext();
        public Rendering Rendering { get; } = new Rendering();
    }

    public class Rendering
    {
        public Item Item { get; set; }
    }
}

namespace Sitecore.Web.UI.WebControls
{
    public static class FieldRenderer
    {
        /// <summary>
        /// Gives the raw field text, unlike Sitecore's pipeline rendering.
        /// </summary>
        public static string Render(Item item, string fieldName) => item[fieldName];
    }
}
