// Stand-ins for the web site's MVC assemblies: the UI's EmbeddedViewsVirtualPathProvider (empty: the real one
// serves the UI's embedded views) and the site routing's IsFrontPage rule.
using EVVIVANRedesign.Contracts;

namespace EVVEVAN.Web.UI.Mvc
{
    public class EmbeddedViewsVirtualPathProvider : System.Web.Hosting.VirtualPathProvider
    {
    }
}

namespace EVVEVAN.WCMS.Web.Mvc.Routing
{
    public static class ArticleWrapperRoutingExtensions
    {
        public static bool IsFrontPage(this ArticleWrapper article)
        {
            return article.TemplateName == "FrontPage";
        }
    }
}
