/*
 * One numbered week of a working-time model, holding its per-day working times.
 */
using System.Collections.Generic;

namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class WeekOfWorkingTimeModel
    {
        public int Week { get; set; }
        public IEnumerable<DayOfWeekWorkingTimes> DailyWorkingTimes { get; set; }
    }
}
