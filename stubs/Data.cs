// Stand-in for Sitecore's content API (Sitecore.Context, Database, Item): items held in memory, read from an XML file of <item id="" name="" Field="value"> elements.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Sitecore.Data;
using Sitecore.Data.Items;

namespace Sitecore
{
    public static class Context
    {
        public static Database Database { get; set; }
    }
}

namespace Sitecore.Data
{
    public class Database
    {
        public Database(XElement content)
        {
            Add(content, null);
        }

        public ItemRecords Items { get; } = new ItemRecords();

        private void Add(XElement parentElement, Item parent)
        {
            foreach (var element in parentElement.Elements("item"))
            {
                var item = new Item
                {
                    ID = Guid.Parse((string)element.Attribute("id")),
                    ParentID = parent?.ID ?? Guid.Empty,
                    Name = (string)element.Attribute("name")
                };
                foreach (var field in element.Attributes().Where(a => a.Name != "id" && a.Name != "name"))
                {
                    item.Fields[field.Name.LocalName] = field.Value;
                }
                parent?.Children.Add(item);
                Items.Add(item);
                Add(element, item);
            }
        }
    }

    public class ItemRecords : List<Item>
    {
        public Item GetItem(string id)
        {
            return Guid.TryParse(id, out var guid) ? Find(item => item.ID == guid) : null;
        }
    }
}

namespace Sitecore.Data.Items
{
    public class Item
    {
        /// <summary>
        /// ID and ParentID are plain Guids in this stub, whereas Sitecore's Item exposes them as
        /// Sitecore.Data.ID.
        /// </summary>
        public Guid ID { get; set; }
        public Guid ParentID { get; set; }
        public string Name { get; set; }
        public List<Item> Children { get; } = new List<Item>();
        public Dictionary<string, string> Fields { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string this[string fieldName] => Fields.TryGetValue(fieldName, out var value) ? value : "";
    }
}
