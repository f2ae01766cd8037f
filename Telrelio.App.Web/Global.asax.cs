/*
 * Starts the MVC application: it maps the default route, builds the Autofac container and hands it
 * to MVC through AutofacDependencyResolver. On each authenticated request it reloads the user
 * named in the forms ticket from a new context and sets the principal. At the end of each request
 * it disposes the request's lifetime scope, and with it the per-request context and unit of work.
 */
using System;
using System.Data.Entity;
using System.Security.Claims;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using Autofac;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Telrelio.App.Model;
using Telrelio.App.Repository;
using Telrelio.App.Service;

namespace Telrelio.App.Web
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // With these defaults, "/" reaches Home/Index and "/Home/Books" reaches Books with no
            // id.
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
            DependencyResolver.SetResolver(new AutofacDependencyResolver(BuildContainer()));
        }

        /// <summary>
        /// One context and unit of work per request, shared by all repositories and services of it.
        /// </summary>
        public static IContainer BuildContainer()
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<TelrelioDataContext>().As<DbContext>().InstancePerLifetimeScope();
            builder.RegisterType<UnitOfWork>().As<IUnitOfWork>().InstancePerLifetimeScope();
            // Takes each concrete type in the repository assembly whose name ends in Repository
            // and registers it under all the interfaces it implements; services are handled the
            // same way below.
            builder.RegisterAssemblyTypes(typeof(GenericRepository<>).Assembly)
                .Where(t => t.Name.EndsWith("Repository")).AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterAssemblyTypes(typeof(EntityService<>).Assembly)
                .Where(t => t.Name.EndsWith("Service")).AsImplementedInterfaces().InstancePerLifetimeScope();
            // Controllers are registered as themselves. MVC's controller activator asks the
            // resolver for the controller type and builds the controller directly when it gets
            // null back.
            builder.RegisterAssemblyTypes(typeof(MvcApplication).Assembly)
                .Where(t => typeof(IController).IsAssignableFrom(t)).InstancePerLifetimeScope();
            return builder.Build();
        }

        /// <summary>
        /// The forms cookie carries the user id; the request's principal is the identity that
        /// ApplicationUser makes at sign-in.
        /// </summary>
        protected void Application_PostAuthenticateRequest(object sender, EventArgs e)
        {
            // Anonymous requests keep their principal and do no database work.
            if (!Request.IsAuthenticated) return;
            // This context is separate from the request-scoped one in the container and is
            // disposed at the end of this block.
            using (var context = new TelrelioDataContext())
            {
                var manager = new UserManager<ApplicationUser>(new UserStore<ApplicationUser>(context));
                var user = manager.FindById(User.Identity.Name);
                // The cookie names a user who is no longer in the store, so the ticket is cleared
                // and the request runs as a principal with no authentication type, which counts as
                // unauthenticated.
                if (user == null)
                {
                    FormsAuthentication.SignOut();
                    Context.User = Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity());
                    return;
                }
                // .Result waits synchronously for the identity, and both HttpContext.User and the
                // thread principal are set so that code reading either one sees the same user.
                Context.User = Thread.CurrentPrincipal = new ClaimsPrincipal(user.GenerateUserIdentityAsync(manager).Result);
            }
        }

        protected void Application_EndRequest()
        {
            // Disposes the scope that was created lazily for this request, if there was one.
            AutofacDependencyResolver.EndRequestScope();
        }
    }
}
