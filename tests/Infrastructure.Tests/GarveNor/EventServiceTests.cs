using System.Collections.Generic;
using GarveNor.Events;
using Xunit;

namespace Infrastructure.Tests.GarveNor
{
    public class EventServiceTests
    {
        [Fact]
        public void SubscribersGetPublishedEventsUntilTheyUnsubscribe()
        {
            IEventService service = new EventService();
            var received = new List<string>();
            var subscription = service.Subscribe<LogEvent>(x => received.Add(x.Severity + ":" + x.Message));

            service.Publish(LogEvent.Warn("first"));
            subscription.Dispose();
            service.Publish(LogEvent.Error("second"));

            Assert.Equal(new[] { "Warning:first" }, received);
        }
    }
}
