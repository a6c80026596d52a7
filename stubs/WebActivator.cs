// Stand-in for WebActivator, which no served package has: its PreApplicationStartMethodAttribute and what runs it.
// ASP.NET's own pre-start runs ActivationManager.Run, which invokes the static method each attribute names.
using System;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivator.ActivationManager), "Run")]

namespace WebActivator
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : Attribute
    {
        private readonly Type _type;
        private readonly string _methodName;

        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            _type = type;
            _methodName = methodName;
        }

        internal void InvokeMethod()
        {
            _type.GetMethod(_methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (PreApplicationStartMethodAttribute attribute in assembly.GetCustomAttributes(typeof(PreApplicationStartMethodAttribute), false))
                    attribute.InvokeMethod();
        }
    }
}
