using System;

namespace EVVEVAN.WCMS.Web.UIBindings.MappingAttributes
{
    /// <summary>
    /// Each field or property takes at most one mapping.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class AgentMappingAttribute : Attribute
    {
        //Label of the AgentField we want to constrain this property (or class field) to.
        public string AgentName;

        /// <summary>
        /// The constructor leaves this at 0 unless it is given as a named argument.
        /// </summary>
        public int Limit;

        public AgentMappingAttribute(string agentName)
        {
            AgentName = agentName;
        }
    }
}
