/*
 * Lets MvvmCross classes use business services. The kernel module registers the open generic
 * IIocAdapter in the MvvmCross container, and each IocAdapter receives the business container
 * through the IInversionOfControlResolver singleton that BoostrappMvvmCross registers before it
 * runs modules. MvxIocContainer presents the MvvmCross provider as a kernel container, so modules
 * built on IntegrationModuleBase register into it unchanged. Collections and decorators throw
 * NotSupportedException there, so modules that use them can only target the business container.
 */
using System;
using System.Collections.Generic;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Models.Ioc;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using GarveNor.CodeContracts;
using MvvmCross.IoC;

namespace DraneNia.Kernel.MvvmCross.Integration
{
    /// <summary>
    /// Registers in the MvvmCross container what every tool's module needs: IIocAdapter for the services of
    /// the business container.
    /// </summary>
    public sealed class MvvmCrossKernelIntegrationModule : IntegrationModuleBase
    {
        protected override void ModuleManualRegistrations()
        {
            // An open generic registration: each closed IIocAdapter of a service type maps to
            // IocAdapter of the same type.
            IocContainer.RegisterType(typeof(IIocAdapter<>), typeof(IocAdapter<>));
        }
    }

    /// <summary>
    /// Resolves the service from the business container on first use.
    /// </summary>
    public sealed class IocAdapter<TService> : IIocAdapter<TService> where TService : class
    {
        private readonly IInversionOfControlResolver business;
        /// <summary>
        /// Null until the first GetServiceProxy call.
        /// </summary>
        private TService service;

        public IocAdapter(IInversionOfControlResolver business)
        {
            this.business = Guard.IsNotNull(business, nameof(business));
        }

        /// <summary>
        /// The first call resolves from the business container and keeps the result. Later calls
        /// return that kept instance, whatever lifestyle the business container gives the service.
        /// </summary>
        public TService GetServiceProxy() => service ?? (service = business.Resolve<TService>());
    }
}

namespace DraneNia.Kernel.MvvmCross.Implementation.Integration
{
    /// <summary>
    /// The MvvmCross container seen as a kernel container, so that integration modules register into it.
    /// Types resolve per call, lazy singletons once.
    /// </summary>
    internal sealed class MvxIocContainer : IInversionOfControlContainer
    {
        private readonly IMvxIoCProvider provider;
        /// <summary>
        /// Tracks modules only for IsModuleRegistered. BoostrappMvvmCross builds a new wrapper on
        /// each call, so this set starts empty every time.
        /// </summary>
        private readonly HashSet<Type> modules = new HashSet<Type>();

        public MvxIocContainer(IMvxIoCProvider provider)
        {
            this.provider = provider;
        }

        public T Resolve<T>() where T : class => provider.Resolve<T>();

        public object ResolveType(Type type) => provider.Resolve(type);

        public IEnumerable<TService> ResolveCollection<TService>() where TService : class => throw new NotSupportedException("The MvvmCross container holds no collections.");

        public void AddModuleRegistration(Type module) => modules.Add(module);

        public bool IsModuleRegistered(Type module) => modules.Contains(module);

        public void RegisterType<TFrom, TTo>() where TTo : TFrom => provider.RegisterType(typeof(TFrom), typeof(TTo));

        public void RegisterType(Type typeFrom, Type typeTo) => provider.RegisterType(typeFrom, typeTo);

        public void RegisterType<T>(Func<T> instanceCreator) where T : class => provider.RegisterType(typeof(T), instanceCreator);

        /// <summary>
        /// The instance becomes a singleton under typeTo, or under its runtime type when typeTo is
        /// null. A null instance with no typeTo throws on GetType.
        /// </summary>
        public void RegisterInstance(object instance, Type typeTo = null) => provider.RegisterSingleton(typeTo ?? instance.GetType(), () => instance);

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class => provider.RegisterSingleton(typeof(TInterface), theConstructor);

        public void RegisterSingletonLazy<TFrom, TTo>() where TFrom : class where TTo : class, TFrom => provider.LazyConstructAndRegisterSingleton<TFrom, TTo>();

        /// <summary>
        /// The type is built through IoCConstruct on its first resolve and kept as a singleton,
        /// like the generic overload above.
        /// </summary>
        public void RegisterSingletonLazy(Type typeFrom, Type typeTo) => provider.RegisterSingleton(typeFrom, () => provider.IoCConstruct(typeTo));

        public void RegisterToCollection<TFrom, TTo>() where TFrom : class where TTo : class, TFrom => throw new NotSupportedException("The MvvmCross container holds no collections.");

        public void RegisterDecorator<TService, TDecorator>(LifeStyle lifeStyle = LifeStyle.Transient) where TService : class where TDecorator : class, TService =>
            throw new NotSupportedException("The MvvmCross container has no decorators.");

        public void AllowOverridingRegistrions()
        {
        }

        /// <summary>
        /// The provider was passed in by the caller and is not disposed here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
