/*
 * Extension methods that configure AutoMapper maps and select agents from article content. TryMap
 * and TryMapFrom wrap member configuration so that thrown exceptions go to AutoMapperContext's
 * handler instead of aborting map registration. AutoMapAgents reads AgentMappingAttribute from
 * destination fields and binds each field to a named agent found by GetAgent, optionally trimmed
 * by Limit, which orders postings with PrioritizedPostingComparer.
 */
using AutoMapper;
using EVVEVAN.WCMS.Web.UIBindings.MappingAttributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using EVVEVAN.WCMS.Web.UIBindings.Util;
using EVVIVANRedesign.Contracts;

namespace EVVEVAN.WCMS.Web.UIBindings.Extensions {
    public static class MapperExtensions {
        public static IMappingExpression<TSource, TDestination> InheritMappingFromDestinationBaseType<TSource, TDestination>(this IMappingExpression<TSource, TDestination> mappingExpression) {
            var sourceType = typeof(TSource);
            var destinationType = typeof(TDestination);
            // The base-type map runs before this map's own members, so the derived map only
            // configures what the base does not; a map from TSource to the base type must be
            // registered by the time mapping runs.
            return mappingExpression.BeforeMap((x, y) => Mapper.Map(x, y, sourceType, destinationType.BaseType));
        }

        /// <summary>
        /// Auto maps agent entities using the AgentMappingAttribute. To use this method,
        /// create a destination entity with a public field with custom attribute AgentMappingAttribute,
        /// then create a mapping. Like so: Mapper.CreateMap&lt;SomeArticleWrapper, ClassWithAttributedField&gt;().AutoMapAgents();
        /// </summary>
        public static IMappingExpression<TSource, TDestination> AutoMapAgents<TSource, TDestination>(this IMappingExpression<TSource, TDestination> mappingExpression) where TSource : ArticleWrapper {
            var destinationType = typeof(TDestination);
            // GetFields returns only public fields, so attributed properties or non-public fields
            // are not picked up.
            var destinationFields = destinationType.GetFields();

            foreach (var destinationField in destinationFields) {
                var agentMapping = destinationField.GetCustomAttributes(true).OfType<AgentMappingAttribute>().FirstOrDefault();
                if (agentMapping == null) continue;
                // A Limit of zero or less binds the whole agent; GetAgent never returns null, so a
                // missing agent maps as an empty Agent.
                if (agentMapping.Limit > 0) mappingExpression = mappingExpression.ForMember(destinationField.Name, c => c.MapFrom(e => e.Agents.GetAgent(agentMapping.AgentName).Limit(agentMapping.Limit)));
                else mappingExpression = mappingExpression.ForMember(destinationField.Name, c => c.MapFrom(e => e.Agents.GetAgent(agentMapping.AgentName)));
            }
            return mappingExpression;
        }

        /// <summary>
        /// Returns a copy of the Agent holding only its top postings; the given Agent is left as it is.
        /// </summary>
        public static Agent Limit(this Agent agent, int limit) {
            // OrderBy is stable, so postings the comparer ranks equal keep their original order
            // before Take keeps the first limit of them.
            return new Agent { Name = agent.Name, Headline = agent.Headline, PriorityListGuid = agent.PriorityListGuid,
                Postings = agent.Postings.OrderBy(p => p, new PrioritizedPostingComparer()).Take(limit).ToList() };
        }

        public static Agent GetAgent(this IEnumerable<Agent> agents, string agentName) {
            // Exact, case-sensitive name match; the first of duplicate names wins, and no match
            // yields a new empty Agent instead of null.
            return agents.FirstOrDefault(e => e.Name == agentName) ?? new Agent();
        }

        public static Agent GetAgentInvariantCultureIgnoreCase(this IEnumerable<Agent> agents, string agentName) {
            return agents.FirstOrDefault(e => string.Equals(e.Name, agentName, StringComparison.InvariantCultureIgnoreCase)) ?? new Agent();
        }
        
        public static Agent GetAgentExcludeByHeadline(this IEnumerable<Agent> agents, string agentName, string agentHeadline) {
            // Agents with a null Headline are skipped; the stored headline is lowercased before
            // comparing, while agentHeadline is compared as given.
            return agents.FirstOrDefault(e => e.Name == agentName && e.Headline != null && e.Headline.ToLower() != agentHeadline) ?? new Agent();
        }

        public static void TryMapFrom<TSource, TMember>(this IMemberConfigurationExpression<TSource> member, Expression<Func<TSource, TMember>> sourceMember) {
            try {
                member.MapFrom(sourceMember);
            } catch(Exception e) {
                // With no handler set the exception is dropped and configuration continues.
                AutoMapperContext.HandleMappingException(e);
            }
        }

        /// <summary>
        /// Exceptions thrown while configuring the destination member are passed to the context
        /// handler instead of propagating.
        /// </summary>
        public static IMappingExpression<TSource, TDestination> TryMap<TSource, TDestination>(this IMappingExpression<TSource, TDestination> mappingExpression, Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions) {
            try {
                mappingExpression.ForMember(destinationMember, memberOptions);
            } catch(Exception e) {
                AutoMapperContext.HandleMappingException(e);
            }
            // Returning the same expression even after a failure keeps fluent chains such as those
            // in Start going.
            return mappingExpression;
        }
    }
}
