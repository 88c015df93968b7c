/*
 * Contract for one object that both records registrations and, through the inherited resolver,
 * hands the services out, and that is disposed as a whole. Registrations come as type pairs,
 * factories, instances, singletons, collections or decorators.
 */
using System;
using DraneNia.Kernel.Common.Models.Ioc;

namespace DraneNia.Kernel.Common.Contracts.Ioc
{
    /// <summary>
    /// registers services; modules fill it, and it resolves them afterwards
    /// </summary>
    public interface IInversionOfControlContainer : IInversionOfControlResolver, IDisposable
    {
        void AddModuleRegistration(Type module);

        bool IsModuleRegistered(Type module);

        /// <summary>
        /// The TTo : TFrom constraint lets the compiler reject a pair that is not assignable; the
        /// Type overload below has no such compile-time check.
        /// </summary>
        void RegisterType<TFrom, TTo>() where TTo : TFrom;

        void RegisterType(Type typeFrom, Type typeTo);

        void RegisterType<T>(Func<T> instanceCreator) where T : class;

        void RegisterInstance(object instance, Type typeTo = null);

        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;

        void RegisterSingletonLazy<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        void RegisterSingletonLazy(Type typeFrom, Type typeTo);

        void RegisterToCollection<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        void RegisterDecorator<TService, TDecorator>(LifeStyle lifeStyle = LifeStyle.Transient) where TService : class where TDecorator : class, TService;

        void AllowOverridingRegistrions();
    }
}
