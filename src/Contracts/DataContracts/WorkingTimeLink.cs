/*
 * A working span, a DateTime plus a TimeSpan, tied to a company and a resource.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class WorkingTimeLink
    {
        public int CompanyId { get; set; }
        public int RessourceId { get; set; }
        public DateTime From { get; set; }
        public TimeSpan To { get; set; }
    }
}
