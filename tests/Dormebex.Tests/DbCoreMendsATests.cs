using System;
using System.Data;
using System.Linq;
using Dormebex.Talrinix.Logistics.DbCore;
using Xunit;

namespace Dormebex.Tests
{
    public class DbCoreMendsATests
    {
        static CDatabase NewDatabase() => new CDatabase(new CDbSession("127.0.0.1", "TIM", true), "127.0.0.1", "TIM");

        [Fact]
        public void New_planning_rows_keep_the_values_given_to_them()
        {
            var database = NewDatabase();
            var planningDate = new DateTime(2026, 3, 2);
            Assert.Equal(planningDate, new CAttribPlanningUnitElement(database, Guid.NewGuid(), planningDate).PlanningDate);

        }

    }
}
