/*
 * Maps incoming URLs to MVC controllers: Attendance/... and Marks/... paths go to the controllers
 * of the same name, with the action defaulting to Index and the id optional.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Logo
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Registered first because routes are matched in order, so elmah.axd requests are
            // never handed to a controller.
            routes.IgnoreRoute("elmah.axd/{*pathInfo}");
            routes.MapRoute(
                name: "Attendance",
                url: "Attendance/{action}/{id}",
                defaults: new { controller = "Attendance", action = "Index", id = UrlParameter.Optional }
            );
            routes.MapRoute(
               name: "Marks",
               url: "Marks/{action}/{id}",
               defaults: new { controller = "Marks", action = "Index", id = UrlParameter.Optional }
           );
        }
    }
}
