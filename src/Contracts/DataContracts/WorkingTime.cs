/*
 * One working span: a DateTime start plus a TimeSpan.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class WorkingTime
    {
        public DateTime From { get; set; }
        public TimeSpan To { get; set; }
    }
}
