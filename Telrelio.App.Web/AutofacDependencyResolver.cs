/*
 * MVC's service lookups are answered from an Autofac scope that is created on first use in a
 * request and kept in HttpContext.Items, so services registered per lifetime scope are shared
 * within that request. EndRequestScope disposes the scope, and with it what it created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Autofac;

namespace Telrelio.App.Web {
    /// <summary>
    /// MVC's resolver over the container, with one lifetime scope per request.
    /// </summary>
    public class AutofacDependencyResolver: IDependencyResolver {
        private const string ScopeKey = "AutofacRequestScope";
        private readonly IContainer _container;

        public AutofacDependencyResolver(IContainer container) {
            _container = container;
        }

        private ILifetimeScope RequestScope {
            get {
                // This needs a live request, because outside one HttpContext.Current is null.
                var items = HttpContext.Current.Items;
                var scope = items[ScopeKey] as ILifetimeScope;
                if (scope == null) {
                    scope = _container.BeginLifetimeScope();
                    items[ScopeKey] = scope;
                }
                return scope;
            }
        }

        public object GetService(Type serviceType) {
            // For a type with no registration ResolveOptional returns null, and MVC then builds
            // the object itself.
            return RequestScope.ResolveOptional(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType) {
            // Autofac gives IEnumerable<T> as an empty sequence when nothing is registered, and
            // ToList resolves the items now, inside this scope.
            return ((IEnumerable<object>)RequestScope.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType))).ToList();
        }

        public static void EndRequestScope() {
            var scope = HttpContext.Current.Items[ScopeKey] as ILifetimeScope;
            if (scope != null) {
                scope.Dispose();
            }
        }
    }
}
