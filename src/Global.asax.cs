/*
 * Registers the one route at startup, so every URL must supply both controller and action.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace SMS
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}");
        }
    }
}
