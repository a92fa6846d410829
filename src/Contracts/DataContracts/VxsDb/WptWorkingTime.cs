/*
 * Entity mapped onto WPTWorkingTimes and keyed by RecordId alone. Its start and end are ints, and
 * the day is nullable.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class WptWorkingTime
    {
        public int RecordId { get; set; }
        public int WWoTiCompanyId { get; set; }
        public int WWoTiResId { get; set; }
        public DateTime? WWoTiDay { get; set; }
        public int WWoTiStart { get; set; }
        public int WWoTiEnd { get; set; }
    }
}
