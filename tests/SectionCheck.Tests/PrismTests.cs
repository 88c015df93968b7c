using System.Collections.Generic;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Unity;
using XEP_Prism.Implementation;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_Prism.Module;
using Xunit;

namespace SectionCheck.Tests
{
    public class PrismTests
    {
        public class ValueEvent : CompositePresentationEvent<int>
        {
        }

        private class PostingContext : SynchronizationContext
        {
            public int Posted;

            public override void Post(SendOrPostCallback d, object state)
            {
                Posted++;
                d(state);
            }
        }

        public interface IShape
        {
            string Name { get; }
        }

        public class Shape : IShape
        {
            public Shape(string name = "rect")
            {
                Name = name;
            }

            public string Name { get; }
        }

        public interface ISectionManager
        {
        }

        public class SectionManager : ISectionManager
        {
        }

        private class ShapeModule : XEP_Module
        {
            public ShapeModule(IUnityContainer container) : base(container)
            {
            }

            public override void InitializeOnlyTypes()
            {
                RegisterType<IShape, Shape>();
                RegisterSingleton<ISectionManager, SectionManager>();
            }

            public override void Initialize()
            {
                InitializeOnlyTypes();
            }
        }

        private class Cover : XEP_ObservableObject
        {
            private double m_value;

            public double Value
            {
                get { return m_value; }
                set { SetMember(ref value, ref m_value, m_value == value, "Value"); }
            }

            public double Checked
            {
                get { return m_value; }
                set { SetMemberAllways(ref value, ref m_value, value <= 50, null, null, "Checked"); }
            }
        }

        [Fact]
        public void Event_ReachesSubscribersOnEachThreadOptionUntilUnsubscribed()
        {
            var context = new PostingContext();
            var ev = new EventAggregator().GetEvent<ValueEvent>();
            ev.SynchronizationContext = context;
            var got = new List<string>();
            var background = new ManualResetEventSlim();
            var publisherToken = ev.Subscribe(v => got.Add("pub" + v));
            ev.Subscribe(v => got.Add("ui" + v), ThreadOption.UIThread, true);
            ev.Subscribe(v => background.Set(), ThreadOption.BackgroundThread, true, v => v > 1);

            ev.Publish(1);
            Assert.False(background.IsSet);
            ev.Publish(2);
            Assert.True(background.Wait(5000));
            ev.Unsubscribe(publisherToken);
            ev.Publish(3);

            Assert.Equal(new[] { "pub1", "ui1", "pub2", "ui2", "ui3" }, got);
            Assert.Equal(3, context.Posted);
        }

        [Fact]
        public void Module_RegistersTypesResolvedThroughResolver()
        {
            var container = new UnityContainer();
            new XEP_PrismModule(container).Initialize();
            new ShapeModule(container).Initialize();

            var shapes = container.Resolve<IXEP_Resolver<IShape>>();
            var managers = container.Resolve<IXEP_Resolver<ISectionManager>>();

            Assert.NotSame(shapes.Resolve(), shapes.Resolve());
            Assert.Equal("circle", shapes.Resolve("name", "circle").Name);
            Assert.Same(managers.Resolve(), managers.Resolve());
            Assert.Same(container.Resolve<IXEP_EventResolver<ValueEvent>>().Resolve(),
                container.Resolve<IXEP_EventResolver<ValueEvent>>().Resolve());
        }

        [Fact]
        public void ObservableObject_RaisesOnlyOnChange_AllwaysRaisesOnRejectedValue()
        {
            var cover = new Cover();
            var raised = new List<string>();
            cover.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            cover.Value = 5;
            cover.Value = 5;
            cover.Checked = 60;

            Assert.Equal(new[] { "Value", "Checked" }, raised);
            Assert.Equal(5, cover.Value);
        }
    }
}
