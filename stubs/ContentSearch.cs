// Stand-in for Sitecore's content search: an index whose documents are made from every item of Sitecore.Context.Database, queried with LINQ to objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Sitecore.Data.Items;

namespace Sitecore.ContentSearch
{
    public static class ContentSearchManager
    {
        /// <summary>
        /// The name is ignored in this stub and each call gives a new index, whereas Sitecore's
        /// GetIndex returns the configured index of that name.
        /// </summary>
        public static SearchIndex GetIndex(string name) => new SearchIndex();
    }

    public class SearchIndex
    {
        public SearchContext CreateSearchContext() => new SearchContext();
    }

    public class SearchContext : IDisposable
    {
        public IQueryable<T> GetQueryable<T>() where T : new()
        {
            // Unlike a real index, this builds one document per item of Sitecore.Context.Database
            // on every call and queries them with LINQ to objects, so every item in the database
            // is searchable.
            return Context.Database.Items.Select(Document<T>).AsQueryable();
        }

        private static T Document<T>(Item item) where T : new()
        {
            var document = new T();
            foreach (var property in typeof(T).GetProperties())
            {
                var field = property.GetCustomAttribute<IndexFieldAttribute>();
                if (field != null)
                {
                    property.SetValue(document, FieldValue(item, field.Name));
                }
            }
            return document;
        }

        // Index field names are "_name", "_uniqueid", "_parent", or an item field's name with a type suffix, as "title_t".
        private static string FieldValue(Item item, string name)
        {
            switch (name)
            {
                case "_name":
                    return item.Name;
                case "_uniqueid":
                    return item.ID.ToString();
                case "_parent":
                    return item.ParentID.ToString("N");
                default:
                    return item[name.Substring(0, name.LastIndexOf('_'))];
            }
        }

        public void Dispose()
        {
        }
    }

    public class IndexFieldAttribute : Attribute
    {
        public IndexFieldAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Sitecore.ContentSearch.SearchTypes
{
    public class SearchResultItem
    {
        [IndexField("_name")]
        public virtual string Name { get; set; }
    }
}

namespace Sitecore.ContentSearch.Linq
{
    public static class QueryableExtensions
    {
        public static SearchResults<T> GetResults<T>(this IQueryable<T> source)
        {
            return new SearchResults<T> { Hits = source.AsEnumerable().Select(document => new SearchHit<T> { Document = document }).ToList() };
        }
    }

    public class SearchResults<T> : IEnumerable<SearchHit<T>>
    {
        public List<SearchHit<T>> Hits { get; set; }

        public IEnumerator<SearchHit<T>> GetEnumerator() => Hits.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SearchHit<T>
    {
        public T Document { get; set; }
    }
}

namespace Sitecore.ContentSearch.Linq.Utilities
{
    public static class PredicateBuilder
    {
        public static Expression<Func<T, bool>> True<T>() => document => true;

        public static Expression<Func<T, bool>> False<T>() => document => false;

        public static Expression<Func<T, bool>> Or<T>(Expression<Func<T, bool>> first, Expression<Func<T, bool>> second) => Join(first, second, Expression.OrElse);

        public static Expression<Func<T, bool>> And<T>(Expression<Func<T, bool>> first, Expression<Func<T, bool>> second) => Join(first, second, Expression.AndAlso);

        private static Expression<Func<T, bool>> Join<T>(Expression<Func<T, bool>> first, Expression<Func<T, bool>> second, Func<Expression, Expression, BinaryExpression> join)
        {
            return Expression.Lambda<Func<T, bool>>(join(first.Body, Expression.Invoke(second, first.Parameters)), first.Parameters);
        }
    }
}
