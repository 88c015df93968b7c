/*
 * Adapts a SimpleInjector Container to the container and resolver interfaces, with the module list
 * and dispose callback kept by InjectorContainerWrapperBase. Registrations go to the container's
 * Register, RegisterInstance, RegisterSingleton, Collection.Append and RegisterDecorator;
 * resolution goes to GetInstance and GetAllInstances. Before delegating, the generic registration
 * methods run the base class's assignability check, and the non-generic ones check their Type
 * arguments for null. GetLifetimeManager turns the LifeStyle value into a SimpleInjector
 * Lifestyle, and only Transient and Singleton are accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Models.Ioc;
using SimpleInjector;

namespace DraneNia.Kernel.Common.Implementation.Ioc
{
    /// <inheritdoc />
    public sealed partial class SimpleInjectorContainerWrapper :
        InjectorContainerWrapperBase,
        IInversionOfControlContainer,
        IInversionOfControlResolver,
        IInversionOfControlResolverConector,
        IDisposable
    {
        /// <summary>
        /// The ioc container.
        /// </summary>
        private readonly Container iocContainer;

        /// <inheritdoc />
        public object ResolveType(Type type)
        {
            type.IsNotNull(nameof(type));
            // SimpleInjector throws when the type can't be built, so a failed resolution surfaces
            // as an exception rather than a null.
            return this.iocContainer.GetInstance(type);
        }

        /// <inheritdoc />
        public T Resolve<T>() where T : class
        {
            var result = this.iocContainer.GetInstance<T>();
            // The argument is a message rather than a parameter name; it is reported if the
            // container hands back null.
            result.IsNotNull("Created object is NULL !");
            return result;
        }

        /// <inheritdoc />
        public void RegisterType<TFrom, TTo>() where TTo : TFrom
        {
            // The base class guard runs first, then the non-generic overload does the
            // registration.
            this.CheckIsAssignableTo<TFrom, TTo>();
            this.RegisterType(typeof(TFrom), typeof(TTo));
        }

        /// <inheritdoc />
        public void RegisterType(Type typeFrom, Type typeTo)
        {
            typeFrom.IsNotNull(nameof(typeFrom));
            typeTo.IsNotNull(nameof(typeTo));
            // Transient lifestyle: every resolution of typeFrom builds a new typeTo.
            this.iocContainer.Register(typeFrom, typeTo, GetLifetimeManager(LifeStyle.Transient));
        }

        /// <inheritdoc />
        public void RegisterType<T>(Func<T> instanceCreator) where T : class
        {
            instanceCreator.IsNotNull(nameof(instanceCreator));
            var lifetimeManager = GetLifetimeManager(LifeStyle.Transient);
            // Also transient, so the delegate is called again on every resolution.
            this.iocContainer.Register(instanceCreator, lifetimeManager);
        }

        /// <inheritdoc />
        public void RegisterInstance(object instance, Type typeTo = null)
        {
            // A null typeTo registers the instance under its runtime type, so resolving by an
            // interface then needs typeTo to be passed.
            instance.IsNotNull(nameof(instance));
            // The instance is registered under typeTo, or under its own type when typeTo is null.
            this.iocContainer.RegisterInstance(typeTo ?? instance.GetType(), instance);
        }

        /// <inheritdoc />
        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor)
            where TInterface : class
        {
            // SimpleInjector calls the delegate once, the first time the service is needed, and
            // then reuses that object.
            this.iocContainer.RegisterSingleton(theConstructor);
        }

        /// <inheritdoc />
        public void RegisterSingletonLazy<TFrom, TTo>()
            where TFrom : class
            where TTo : class, TFrom
        {
            this.CheckIsAssignableTo<TFrom, TTo>();
            // The single TTo is created when TFrom is first resolved, not at registration.
            this.iocContainer.RegisterSingleton<TFrom, TTo>();
        }

        /// <inheritdoc />
        public void RegisterSingletonLazy(Type typeFrom, Type typeTo)
        {
            typeFrom.IsNotNull(nameof(typeFrom));
            typeTo.IsNotNull(nameof(typeTo));
            // No assignability check here; only the two null checks.
            this.iocContainer.RegisterSingleton(typeFrom, typeTo);
        }

        /// <inheritdoc />
        public void RegisterToCollection<TFrom, TTo>()
            where TFrom : class
            where TTo : class, TFrom
        {
            this.CheckIsAssignableTo<TFrom, TTo>();
            // Each call appends one more implementation, and ResolveCollection returns all of them
            // in the order they were appended.
            this.iocContainer.Collection.Append<TFrom, TTo>();
        }

        /// <inheritdoc />
        public IEnumerable<TService> ResolveCollection<TService>() where TService : class
        {
            return this.iocContainer.GetAllInstances<TService>();
        }

        /// <inheritdoc />
        public void RegisterDecorator<TService, TDecorator>(LifeStyle lifeStyle = LifeStyle.Transient) 
            where TService : class 
            where TDecorator : class, TService
        {
            var lifetimeManager = GetLifetimeManager(lifeStyle);
            // The lifestyle is checked before the decorator is registered, so an unsupported value
            // leaves the container unchanged.
            iocContainer.RegisterDecorator<TService, TDecorator>(lifetimeManager);
        }

        /// <summary>
        /// The get lifetime manager.
        /// </summary>
        /// <param name="lifeStyle">
        /// The life style.
        /// </param>
        /// <returns>
        /// The <see cref="Lifestyle"/>.
        /// </returns>
        private static Lifestyle GetLifetimeManager(LifeStyle lifeStyle)
        {
            // LifeStyle values other than Transient and Singleton reach the default branch and
            // throw.
            switch (lifeStyle)
            {
                case LifeStyle.Transient:
                    return Lifestyle.Transient;
                case LifeStyle.Singleton:
                    return Lifestyle.Singleton;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Allows overridng registrations.
        /// </summary>
        public void AllowOverridingRegistrions()
        {
            // By default SimpleInjector throws when a service is registered a second time; with
            // this set, a later registration replaces the earlier one.
            this.iocContainer.Options.AllowOverridingRegistrations = true;
        }
    }
}
