/*
 * Boots this test assembly through BootstrapperOrchestrator and resolves services from a threaded
 * scope. TestBootstrapper registers the assembly's types by convention, which maps IModelCounter
 * to ModelCounter; its constructor receives the scope's IEventService.
 */
using System.Threading.Tasks;
using GarveNor.Events;
using GarveNor.IOC;
using Xunit;

namespace Infrastructure.Tests.GarveNor
{
    public interface IModelCounter
    {
        IEventService Events { get; }
    }

    public class ModelCounter : IModelCounter
    {
        public ModelCounter(IEventService events)
        {
            // Stores the injected service so the test can compare it with the scope's own.
            Events = events;
        }

        public IEventService Events { get; }
    }

    // The one bootstrapper of this assembly: registers its interfaces by convention.
    public class TestBootstrapper : BootstrapperAbstract
    {
        protected override void ModuleRegistrationsByConvention()
        {
            Register(registrationByConvention.GetAllRegistrationsByConvention(new[] { typeof(TestBootstrapper).Assembly }, null, null, false));
        }
    }

    public class IocTests
    {
        [Fact]
        public void OrchestratorBootstrapsAssemblyByConventionAndResolvesThroughScope()
        {
            var assembly = typeof(TestBootstrapper).Assembly;
            using (var orchestrator = new BootstrapperOrchestrator(assembly))
            using (var scope = orchestrator.GetBootstrapper(assembly).CreateThreadedScope())
            {
                var counter = scope.GetService<IModelCounter>();

                Assert.IsType<ModelCounter>(counter);
                // The counter's event service is the same instance the scope hands out directly,
                // so the scope shares one IEventService.
                Assert.Same(scope.GetService<IEventService>(), counter.Events);
                // An assembly the orchestrator was not built for yields null, not an exception.
                Assert.Null(orchestrator.GetBootstrapper(typeof(BootstrapperOrchestrator).Assembly));
            }
        }

        [Fact]
        public void ScopeResolvesItsScopedServicesOnAnotherThread()
        {
            var assembly = typeof(TestBootstrapper).Assembly;
            using (var orchestrator = new BootstrapperOrchestrator(assembly))
            using (var scope = orchestrator.GetBootstrapper(assembly).CreateThreadedScope())
            {
                var events = scope.GetService<IEventService>();

                // Resolving on a thread-pool thread through Task.Run still returns the scope's own
                // event service instance.
                Assert.Same(events, Task.Run(() => scope.GetService<IModelCounter>().Events).Result);
            }
        }
    }
}
