/*
 * Registers an embedded-views virtual path provider with ASP.NET hosting by reading the private
 * static hosting environment and invoking its internal registration method through reflection. If
 * either private member is missing or null, it returns without registering anything.
 */
using System.Reflection;
using System.Web.Hosting;
using EVVEVAN.Web.UI.Mvc;

namespace EVVEVAN.WCMS.Web.UIBindings.App_Start
{
    public static class SharedViewsInit
    {
        public static void Init()
        {
            VirtualPathProvider provider = new EmbeddedViewsVirtualPathProvider();
            // GetField with a null target reads the static field's value.
            HostingEnvironment env = (HostingEnvironment) typeof (HostingEnvironment).InvokeMember(
                "_theHostingEnvironment",
                BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetField,
                null,
                null,
                null);
            if (env == null)
                return;
            MethodInfo method = typeof (HostingEnvironment).GetMethod("RegisterVirtualPathProviderInternal",
                                                                      BindingFlags.NonPublic | BindingFlags.Static);
            if (method == null)
                return;
            // The method is static, so the env target is ignored by Invoke.
            method.Invoke(env, new object[] {provider});
        }
    }
}
