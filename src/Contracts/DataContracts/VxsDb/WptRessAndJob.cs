/*
 * Entity linking a resource to a project and job within a company. It holds nullable start and end
 * times, two nullable double time values, a done flag, a type int, audit fields and an int
 * RecordId.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class WptRessAndJob
    {
        public int WRaJCompanyId { get; set; }
        public int WRaJRessourceId { get; set; }
        public int WRaJProjectId { get; set; }
        public int WRaJJobId { get; set; }
        public DateTime? WRaJStart { get; set; }
        public DateTime? WRaJEnd { get; set; }
        public double? WRaJTime { get; set; }
        public bool WRaJDone { get; set; }
        public int WRaJType { get; set; }
        public string CreateBy { get; set; }
        public string ChangeBy { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ChangeDate { get; set; }
        public int RecordId { get; set; }
        public double? WRaJTime2 { get; set; }
    }
}
