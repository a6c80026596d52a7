// Stand-in for AutoMapper's old static API (Mapper.CreateMap, IMappingExpression, IMemberConfigurationExpression),
// which no served package has any more: a small mapper of its own with the members the library calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace AutoMapper
{
    public interface IMemberConfigurationExpression<TSource>
    {
        void MapFrom<TMember>(Expression<Func<TSource, TMember>> sourceMember);
        void UseValue<TValue>(TValue value);
        void Condition(Func<TSource, bool> condition);
        void Ignore();
    }

    public interface IMappingExpression<TSource, TDestination>
    {
        IMappingExpression<TSource, TDestination> ForMember(Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions);
        IMappingExpression<TSource, TDestination> ForMember(string name, Action<IMemberConfigurationExpression<TSource>> memberOptions);
        IMappingExpression<TSource, TDestination> BeforeMap(Action<TSource, TDestination> beforeFunction);
        IMappingExpression<TSource, TDestination> AfterMap(Action<TSource, TDestination> afterFunction);
        IMappingExpression<TSource, TDestination> Include<TOtherSource, TOtherDestination>();
    }

    public static class Mapper
    {
        private static readonly Dictionary<Tuple<Type, Type>, TypeMap> Maps = new Dictionary<Tuple<Type, Type>, TypeMap>();

        public static IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
        {
            var map = new TypeMap { Source = typeof(TSource), Destination = typeof(TDestination) };
            Maps[Tuple.Create(map.Source, map.Destination)] = map;
            return new MappingExpression<TSource, TDestination>(map);
        }

        public static TDestination Map<TSource, TDestination>(TSource source)
        {
            return (TDestination)Convert(source, typeof(TDestination));
        }

        /// <summary>Maps by the map of the declared pair, into the destination given.</summary>
        public static object Map(object source, object destination, Type sourceType, Type destinationType)
        {
            TypeMap map;
            if (Maps.TryGetValue(Tuple.Create(sourceType, destinationType), out map))
                return Fill(map, source, destination ?? Activator.CreateInstance(destinationType));
            if (destinationType.IsInstanceOfType(source))
                return destination;
            throw new InvalidOperationException("Missing map from " + sourceType + " to " + destinationType);
        }

        private static object Fill(TypeMap map, object source, object destination)
        {
            map.Before.ForEach(a => a(source, destination));
            var flags = BindingFlags.Public | BindingFlags.Instance;
            var members = map.Destination.GetProperties(flags).Where(p => p.GetSetMethod() != null && p.GetIndexParameters().Length == 0).Cast<MemberInfo>()
                .Concat(map.Destination.GetFields(flags).Where(f => !f.IsInitOnly));
            foreach (var member in members)
            {
                MemberRule rule;
                map.Members.TryGetValue(member.Name, out rule);
                if (rule != null && (rule.Ignored || rule.ShouldMap != null && !rule.ShouldMap(source)))
                    continue;
                object value;
                if (rule != null && rule.Value != null)
                    value = rule.Value(source);
                else
                {
                    // Only a source member with exactly the destination member's name is read
                    // here; AutoMapper also flattens, filling a destination member such as
                    // ByLineName from ByLine.Name, which this stub never does.
                    var property = map.Source.GetProperty(member.Name, flags);
                    var field = map.Source.GetField(member.Name, flags);
                    if (property == null && field == null)
                        continue;
                    value = property != null ? property.GetValue(source, null) : field.GetValue(source);
                }
                var destinationProperty = member as PropertyInfo;
                if (destinationProperty != null)
                    destinationProperty.SetValue(destination, Convert(value, destinationProperty.PropertyType), null);
                else
                    ((FieldInfo)member).SetValue(destination, Convert(value, ((FieldInfo)member).FieldType));
            }
            map.After.ForEach(a => a(source, destination));
            return destination;
        }

        private static object Convert(object value, Type type)
        {
            // A null value stays null, lists included; AutoMapper by default gives an empty
            // collection for a null source collection.
            if (value == null)
                return null;
            var map = FindMap(value.GetType(), type);
            if (map != null)
                return Fill(map, value, Activator.CreateInstance(map.Destination));
            if (type.IsInstanceOfType(value))
                return value;
            // Only array, List<T> and IEnumerable<T> destinations are filled element by element
            // here; AutoMapper also fills others such as IList<T> and ICollection<T>, which in
            // this stub reach Convert.ChangeType unless the value already fits the type.
            var element = type.IsArray ? type.GetElementType()
                : type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(IEnumerable<>)) ? type.GetGenericArguments()[0]
                : null;
            if (element != null && value is IEnumerable)
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (var item in (IEnumerable)value)
                    list.Add(Convert(item, element));
                if (!type.IsArray)
                    return list;
                var array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum && value is string)
                return Enum.Parse(target, (string)value, true);
            return System.Convert.ChangeType(value, target);
        }

        /// <summary>
        /// The map from the runtime type, else from its nearest base type or interface, to the destination type;
        /// where that map includes the runtime type (or a nearer base of it), the included map.
        /// </summary>
        private static TypeMap FindMap(Type runtimeType, Type destinationType)
        {
            var candidates = new List<Type>();
            for (var type = runtimeType; type != null; type = type.BaseType)
                candidates.Add(type);
            candidates.AddRange(runtimeType.GetInterfaces());
            foreach (var candidate in candidates)
            {
                TypeMap map;
                if (!Maps.TryGetValue(Tuple.Create(candidate, destinationType), out map))
                    continue;
                foreach (var derived in candidates.TakeWhile(t => t != candidate))
                {
                    Type included;
                    if (map.Includes.TryGetValue(derived, out included) && included != destinationType)
                        return FindMap(runtimeType, included) ?? map;
                }
                return map;
            }
            return null;
        }

        private class TypeMap
        {
            public Type Source, Destination;
            public readonly Dictionary<string, MemberRule> Members = new Dictionary<string, MemberRule>();
            public readonly Dictionary<Type, Type> Includes = new Dictionary<Type, Type>();
            public readonly List<Action<object, object>> Before = new List<Action<object, object>>();
            public readonly List<Action<object, object>> After = new List<Action<object, object>>();
        }

        private class MemberRule
        {
            public Func<object, object> Value;
            public Func<object, bool> ShouldMap;
            public bool Ignored;
        }

        private class MemberConfiguration<TSource> : MemberRule, IMemberConfigurationExpression<TSource>
        {
            public void MapFrom<TMember>(Expression<Func<TSource, TMember>> sourceMember)
            {
                var getter = sourceMember.Compile();
                Value = s => getter((TSource)s);
            }

            public void UseValue<TValue>(TValue value)
            {
                Value = s => value;
            }

            public void Condition(Func<TSource, bool> condition)
            {
                ShouldMap = s => condition((TSource)s);
            }

            public void Ignore()
            {
                Ignored = true;
            }
        }

        private class MappingExpression<TSource, TDestination> : IMappingExpression<TSource, TDestination>
        {
            private readonly TypeMap _map;

            public MappingExpression(TypeMap map)
            {
                _map = map;
            }

            public IMappingExpression<TSource, TDestination> ForMember(Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions)
            {
                var body = destinationMember.Body is UnaryExpression ? ((UnaryExpression)destinationMember.Body).Operand : destinationMember.Body;
                var member = body as MemberExpression;
                if (member == null || member.Expression != destinationMember.Parameters[0])
                    throw new ArgumentException("Not a member of " + typeof(TDestination) + ": " + destinationMember, "destinationMember");
                return ForMember(member.Member.Name, memberOptions);
            }

            public IMappingExpression<TSource, TDestination> ForMember(string name, Action<IMemberConfigurationExpression<TSource>> memberOptions)
            {
                var configuration = new MemberConfiguration<TSource>();
                memberOptions(configuration);
                _map.Members[name] = configuration;
                return this;
            }

            public IMappingExpression<TSource, TDestination> BeforeMap(Action<TSource, TDestination> beforeFunction)
            {
                _map.Before.Add((s, d) => beforeFunction((TSource)s, (TDestination)d));
                return this;
            }

            public IMappingExpression<TSource, TDestination> AfterMap(Action<TSource, TDestination> afterFunction)
            {
                _map.After.Add((s, d) => afterFunction((TSource)s, (TDestination)d));
                return this;
            }

            public IMappingExpression<TSource, TDestination> Include<TOtherSource, TOtherDestination>()
            {
                _map.Includes[typeof(TOtherSource)] = typeof(TOtherDestination);
                return this;
            }
        }
    }
}
