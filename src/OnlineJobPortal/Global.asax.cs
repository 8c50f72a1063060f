/*
 * Sets up the application: the assembly attribute runs NinjectWebCommon.Start before start-up,
 * Application_Start then registers global filters, Web API and routes in that order, and
 * Application_End stops Ninject.
 */
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using OnlineJobPortal.App_Start;

[assembly: PreApplicationStartMethod(typeof(NinjectWebCommon), "Start")]

namespace OnlineJobPortal
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            WebApiConfig.Register(GlobalConfiguration.Configuration);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }

        protected void Application_End()
        {
            NinjectWebCommon.Stop();
        }
    }
}
