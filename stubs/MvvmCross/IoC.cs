// Stand-in for MvvmCross (the MVVM framework): Mvx.IoCProvider and the IoC container, which builds a class
// through its constructor with the most parameters that it can resolve.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross
{
    public static class Mvx
    {
        public static IoC.IMvxIoCProvider IoCProvider { get; set; }
    }
}

namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message) : base(message)
        {
        }
    }
}

namespace MvvmCross.IoC
{
    using MvvmCross.Exceptions;

    public interface IMvxIoCProvider
    {
        T Resolve<T>() where T : class;

        object Resolve(Type type);

        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        /// <summary>
        /// Open generic types (I&lt;&gt; to C&lt;&gt;) are closed on resolving.
        /// </summary>
        void RegisterType(Type tFrom, Type tTo);

        void RegisterType(Type t, Func<object> constructor);

        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;

        void RegisterSingleton(Type tInterface, Func<object> theConstructor);

        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;

        object IoCConstruct(Type type);
    }

    public sealed class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly Dictionary<Type, Func<Type, object>> registrations = new Dictionary<Type, Func<Type, object>>();

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            var creator = Find(type);
            if (creator != null) return creator(type);
            throw new MvxException($"Failed to resolve type {type.FullName}");
        }

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom => RegisterType(typeof(TFrom), typeof(TTo));

        public void RegisterType(Type tFrom, Type tTo)
        {
            Set(tFrom, requested => IoCConstruct(tTo.IsGenericTypeDefinition ? tTo.MakeGenericType(requested.GetGenericArguments()) : tTo));
        }

        public void RegisterType(Type t, Func<object> constructor) => Set(t, requested => constructor());

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class => Set(typeof(TInterface), requested => theObject);

        public void RegisterSingleton(Type tInterface, Func<object> theConstructor)
        {
            var instance = new Lazy<object>(theConstructor);
            Set(tInterface, requested => instance.Value);
        }

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface =>
            RegisterSingleton(typeof(TInterface), () => IoCConstruct(typeof(TType)));

        public object IoCConstruct(Type type)
        {
            foreach (var constructor in type.GetConstructors().OrderByDescending(item => item.GetParameters().Length))
            {
                var parameters = constructor.GetParameters();
                if (parameters.All(parameter => Find(parameter.ParameterType) != null || parameter.HasDefaultValue))
                {
                    return constructor.Invoke(parameters.Select(parameter => Find(parameter.ParameterType) is Func<Type, object> creator ? creator(parameter.ParameterType) : parameter.DefaultValue).ToArray());
                }
            }

            var missing = type.GetConstructors().SelectMany(item => item.GetParameters()).Select(item => item.ParameterType).FirstOrDefault(item => Find(item) == null);
            throw new MvxException($"Failed to construct {type.FullName}: {missing?.FullName} cannot be resolved");
        }

        private void Set(Type type, Func<Type, object> creator)
        {
            lock (registrations)
            {
                registrations[type] = creator;
            }
        }

        private Func<Type, object> Find(Type type)
        {
            lock (registrations)
            {
                if (registrations.TryGetValue(type, out var creator)) return creator;
                if (type.IsGenericType && registrations.TryGetValue(type.GetGenericTypeDefinition(), out creator)) return creator;
            }

            return null;
        }
    }
}
