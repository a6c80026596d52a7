/*
 * Registers one route, {controller}/{action}, so a path such as Article/Show reaches
 * ArticleController.Show.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Example
{
    public class Global : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}");
        }
    }
}
