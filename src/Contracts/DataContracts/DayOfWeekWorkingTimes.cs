/*
 * Groups working time spans under one System.DayOfWeek. These entries make up the days of a
 * WeekOfWorkingTimeModel.
 */
using System;
using System.Collections.Generic;

namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class DayOfWeekWorkingTimes
    {
        public DayOfWeek DayOfWeek { get; set; }
        public IEnumerable<WorkingTime> WorkingTimes { get; set; }
    }
}
