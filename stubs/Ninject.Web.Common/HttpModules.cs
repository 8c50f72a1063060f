// Stand-in for the HTTP modules of Ninject.Web.Common, which no registry here serves: only the
// types that App_Start/NinjectWebCommon.cs registers or binds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Ninject.Activation.Caching;

namespace Ninject.Web.Common
{
    /// <summary>Starts every IHttpModule bound in the kernel with the application.</summary>
    public class NinjectHttpModule : IHttpModule
    {
        private List<IHttpModule> modules = new List<IHttpModule>();

        public void Init(HttpApplication context)
        {
            modules = new Bootstrapper().Kernel.GetAll<IHttpModule>().ToList();
            modules.ForEach(m => m.Init(context));
        }

        public void Dispose()
        {
            modules.ForEach(m => m.Dispose());
        }
    }

    /// <summary>Injects the kernel's bindings into the HttpApplication.</summary>
    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        private readonly Func<IKernel> lazyKernel;

        public HttpApplicationInitializationHttpModule(Func<IKernel> lazyKernel)
        {
            this.lazyKernel = lazyKernel;
        }

        public void Init(HttpApplication context)
        {
            lazyKernel().Inject(context);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Releases the instances scoped to a request when it ends.</summary>
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.EndRequest += (sender, e) =>
                new Bootstrapper().Kernel.Components.Get<ICache>().Clear(HttpContext.Current);
        }

        public void Dispose()
        {
        }
    }
}
