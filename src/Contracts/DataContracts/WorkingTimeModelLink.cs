/*
 * A working-time model identified by company and model id, with its weeks.
 */
using System.Collections.Generic;

namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class WorkingTimeModelLink
    {
        public int CompanyId { get; set; }
        public int WorkingTimeModelId { get; set; }
        public IEnumerable<WeekOfWorkingTimeModel> WeeksOfWorkingTimeModel { get; set; }
    }
}
