/*
 * Carries a blog list's rendered title and its posts, each post holding its item id and rendered
 * field markup for the list view.
 */
using System.Collections.Generic;
namespace LearningSitecore.Feature.BasicContent.Models
{
    public class BlogListModel
    {
        public class Post
        {
            public string Id { get; set; }
            public string Title { get; set; }
            public string Body { get; set; }
            public string Author { get; set; }
            public string Date { get; set; }
        }

        public IEnumerable<Post> Posts { get; set; }
        public string Title { get; set; }
    }
}
