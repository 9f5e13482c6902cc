/*
 * Registers two filters that run for every MVC action, and defines CheckLoginStatus, a per-action
 * check that redirects a request to Admin/Index when its session has no LoginStatus entry.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Evtetor
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
            filters.Add(new MyActionFilter());
        }
        public class MyActionFilter : ActionFilterAttribute
        {
            public string Property1 { get; set; }
            public string Property2 { get; set; }

            public override void OnActionExecuting(ActionExecutingContext filterContext)
            {
                base.OnActionExecuting(filterContext);
            }
        }
        public class CheckLoginStatus : ActionFilterAttribute, IActionFilter
        {
            public override void OnActionExecuting(ActionExecutingContext filterContext)
            {
                HttpContextBase ctx = filterContext.HttpContext;
                // Only the presence of the key is tested, so any non-null value stored under
                // LoginStatus lets the action run.
                if (ctx.Session["LoginStatus"] == null)
                {
                    // Setting Result in OnActionExecuting stops the action from running, and the
                    // redirect is returned instead.
                    filterContext.Result = new RedirectToRouteResult(
                    new RouteValueDictionary {
                    { "Controller", "Admin" },
                    { "Action", "Index" }
                    });
                }
                base.OnActionExecuting(filterContext);
            }
        }
    }
}
