/*
 * Maps Node and Beam objects to their models with AutoMapper through an IObjectMapper. Each mapped
 * model is stored by name, and a beam's NodeName is looked up among the nodes mapped earlier. The
 * reference dictionary comes from the test scope, so mapping order matters and clearing the
 * dictionary breaks later lookups.
 */
using System.Collections.Generic;
using AutoMapper;
using GarveNor.Extensions;
using GarveNor.IOC;
using global::GarveNor.Mappers;
using Mappers = global::GarveNor.Mappers;
using Xunit;

namespace Infrastructure.Tests.GarveNor
{
    public class NodeBeamProfile : Profile
    {
        public NodeBeamProfile()
        {
            CreateMap<Node, NodeModel>().AddDestinationItemToDictionary();
            CreateMap<Beam, BeamModel>()
                .ForMember(x => x.Node, opt => opt.MapFrom((src, dest, member, context) => context.GetReferenceObject<NodeModel>(src.NodeName)))
                .AddDestinationItemToDictionary();
        }
    }

    public class TestObjectMapper : AutoMapperWrapperAbstractBase
    {
        public TestObjectMapper(IScopedServiceProvider scope)
            : base(scope, scope.GetService<IReferenceDictionary>(), new[] { typeof(TestObjectMapper).Assembly })
        {
        }

        protected override void ClearMaps()
        {
        }
    }

    public class MappingTests
    {
        [Fact]
        public void MappedObjectsResolveEarlierMappedReferencesByName()
        {
            var assembly = typeof(TestBootstrapper).Assembly;
            using (var orchestrator = new BootstrapperOrchestrator(assembly))
            using (var scope = orchestrator.GetBootstrapper(assembly).CreateThreadedScope())
            {
                Mappers.IObjectMapper mapper = new TestObjectMapper(scope);

                var nodes = mapper.Map<List<NodeModel>>(new[] { new Node { Name = "N1", X = 1 }, new Node { Name = "N2", X = 2 } });
                var beam = mapper.Map<BeamModel>(new Beam { Name = "B1", NodeName = "N2" });

                // The beam's node is the very object mapped for N2.
                Assert.Same(nodes[1], beam.Node);
                Assert.Same(beam, mapper.ReferenceDictionary.GetReferenceObject<BeamModel>("B1"));

                mapper.ClearReferencesMap();
                // After the clear, N1 is no longer known, and the failed lookup surfaces as
                // AutoMapperMappingException.
                Assert.Throws<AutoMapperMappingException>(() => mapper.Map<BeamModel>(new Beam { Name = "B2", NodeName = "N1" }));
            }
        }
    }
}
