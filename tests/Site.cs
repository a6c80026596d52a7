using EVVEVAN.WCMS.Web.UIBindings.App_Start;
using WebActivator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVVEVAN.WCMS.Web.UIBindings.Tests
{
    /// <summary>Starts the library once, the way ASP.NET's pre-start does: through the WebActivator attribute on its assembly.</summary>
    public abstract class Site
    {
        static Site()
        {
            typeof(AutoMapperInit).Assembly.GetName(); // the library is loaded, as ASP.NET loads the site's bin/
            ActivationManager.Run();
        }
    }
}
