/*
 * Builds and owns a Simple Injector container for one module. The constructor creates the
 * container and, unless told to delay, runs Initialize. Initialize sets the default lifestyles,
 * registers the shared infrastructure types by convention, then calls the module hooks in a fixed
 * order. Derived classes must implement ModuleRegistrationsByConvention and may override the other
 * hooks. Callers then verify the container and open thread or async scopes from it, and disposing
 * the bootstrapper disposes the container.
 */
using System;
using System.Collections.Generic;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace GarveNor.IOC
{
    public abstract class BootstrapperAbstract : IBootstrapper, IDisposable
    {
        protected readonly Container container;
        protected readonly RegistrationByConvention registrationByConvention;

        /// <summary>
        /// Defaults to transient registrations and a thread scoped lifestyle for Lifestyle.Scoped
        /// services.
        /// </summary>
        protected BootstrapperAbstract(bool shouldDelayInitialization = false) : this(Lifestyle.Transient, new ThreadScopedLifestyle(), shouldDelayInitialization)
        {
        }

        protected BootstrapperAbstract(Lifestyle defaultLifeStyle, ScopedLifestyle defaultScopedLifestyle, bool shouldDelayInitialization = false)
        {
            container = new Container();
            registrationByConvention = new RegistrationByConvention();
            // When not delayed, the derived overrides run from inside this constructor, before the
            // derived constructor body has set any of its own fields; delaying lets the subclass
            // call Initialize itself once it is ready.
            if (!shouldDelayInitialization)
            {
                Initialize(defaultLifeStyle, defaultScopedLifestyle);
            }
        }

        protected void Initialize()
        {
            Initialize(Lifestyle.Transient, new ThreadScopedLifestyle());
        }

        protected void Initialize(Lifestyle defaultLifestyle, ScopedLifestyle defaultScopedLifestyle)
        {
            // With overriding disabled, registering the same service type a second time throws, so
            // a module hook cannot replace an infrastructure registration.
            container.Options.AllowOverridingRegistrations = false;

            // The scoped default must be set before the Lifestyle.Scoped registrations below,
            // since they resolve to this lifestyle.
            container.Options.DefaultScopedLifestyle = defaultScopedLifestyle;
            container.Options.DefaultLifestyle = defaultLifestyle;

            // The listed types are left out of convention registration; the two that need one
            // instance per scope are registered explicitly just after.
            Register(registrationByConvention.GetAllRegistrationsByConvention(new[] { typeof(CSInfrastuctureAssembly).Assembly }, null, new HashSet<Type>
            {
                typeof(IBootstrapperOrchestrator),
                typeof(Mappers.IEnumMapper),
                typeof(IScopedServiceProvider),
                typeof(Events.IEventService),
                typeof(Events.IEvent),
                typeof(Events.IEventSubscription),
                typeof(Mappers.IReferenceDictionary)
            }, false), defaultLifestyle);

            container.Register<Events.IEventService, Events.EventService>(Lifestyle.Scoped);
            container.Register<Mappers.IReferenceDictionary, Mappers.ReferenceDictionary>(Lifestyle.Scoped);

            // Module hooks run after the infrastructure registrations, and
            // SetupPostDependencyInjection runs last.
            ModuleRegistrationsByConvention();
            ModuleManualRegistrations();
            NonModuleRegistrations();
            SetupPostDependencyInjection();
        }
        protected virtual void SetupPostDependencyInjection()
        {
        }

        protected void Register(IEnumerable<RegistrationDTO> registrations)
        {
            // Uses transient regardless of the container's default lifestyle.
            Register(registrations, Lifestyle.Transient);
        }

        protected void Register(IEnumerable<RegistrationDTO> registrations, Lifestyle lifestyle)
        {
            foreach (var registrationDto in registrations)
            {
                container.Register(registrationDto.InterfaceType, registrationDto.ImplementationType, lifestyle);
            }
        }

        protected abstract void ModuleRegistrationsByConvention();

        protected virtual void ModuleManualRegistrations()
        {
        }

        protected virtual void NonModuleRegistrations()
        {
        }

        public IScopedServiceProvider CreateThreadedScope()
        {
            return new ThreadedScope(container);
        }

        public IScopedServiceProvider CreateAsyncScope()
        {
            return new AsyncScope(container);
        }

        public void VerifyDependencyInjection()
        {
            container.Verify();
        }

        #region IDisposable Support

        private bool disposedValue = false;

        protected virtual void Dispose(bool isDisposing)
        {
            if (!disposedValue)
            {
                if (isDisposing)
                {
                    container?.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
