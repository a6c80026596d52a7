/*
 * Reads article fields from the query string into an ArticleWrapper, maps it with the static
 * Mapper into both a ViewBase page and an Article, and returns selected mapped values as plain
 * text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using AutoMapper;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using EVVIVANRedesign.Contracts;

namespace Example
{
    /// <summary>
    /// Maps an article built from the query with the maps the library's start created, and shows the result as text.
    /// </summary>
    public class ArticleController : Controller
    {
        public ActionResult Show()
        {
            var query = Request.QueryString;
            var wrapper = new ArticleWrapper
            {
                Title = query["title"],
                PostingGuid = query["guid"],
                TemplateName = query["template"],
                Description = query["summary"],
                ByLine = new ByLine { Name = query["author"], GuidingText = query["guidingText"] }
            };
            // The og:url meta tag is added only when the query has ogUrl; otherwise the wrapper's
            // MetaTags list, which starts empty, stays empty.
            if (query["ogUrl"] != null)
                wrapper.MetaTags.Add(new Dictionary<string, string> { { "property", "og:url" }, { "content", query["ogUrl"] } });

            // Both maps read the same wrapper, and both calls fail if no map for that pair has
            // been created first.
            var page = Mapper.Map<ArticleWrapper, ViewBase>(wrapper);
            var article = Mapper.Map<ArticleWrapper, Article>(wrapper);

            var text = new StringBuilder();
            text.AppendLine("Page title: " + page.PageTitle);
            text.AppendLine("Front page: " + page.IsFrontPage);
            foreach (var tag in page.MetaTags)
                text.AppendLine("Meta tag: " + string.Join(" ", tag.Select(e => e.Key + "=" + e.Value)));
            text.AppendLine("Canonical link: " + page.CanonicalLink);
            text.AppendLine("Web stats: " + page.EnableWebStats);
            text.AppendLine("Summary: " + article.ArticleSummary);
            // ByLine is always set above, so Author is mapped from a non-null source even when the
            // author parameters are missing from the query.
            text.AppendLine("Author: " + article.Author.Name + " [" + article.Author.AuthoringType + "]");
            text.AppendLine("Link: " + Url.ActionRemapped("Show", "Article"));
            return Content(text.ToString(), "text/plain");
        }
    }
}
