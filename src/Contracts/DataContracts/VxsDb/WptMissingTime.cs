/*
 * Entity for an absence row of a resource in a company. It holds a type int, a description, a day
 * with from and to times, a whole-day flag, further int reference columns, audit fields and an int
 * RecordId.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class WptMissingTime
    {
        public int WMiTCompanyId { get; set; }
        public int WMiTRessourceId { get; set; }
        public int WMiTType { get; set; }
        public string WMiTDescription { get; set; }
        /// <summary>
        /// Day, from and to are all nullable DateTime values, so any of them may be missing on a
        /// row.
        /// </summary>
        public DateTime? WMiTDay { get; set; }
        public DateTime? WMiTFrom { get; set; }
        public DateTime? WMiTTo { get; set; }
        public bool WMiTWholeDay { get; set; }
        public int WMiTReff { get; set; }
        public string CreateBy { get; set; }
        public string ChangeBy { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ChangeDate { get; set; }
        public int RecordId { get; set; }
        public int WMiTImportId { get; set; }
        public int WMiTStandIn { get; set; }
        public int WMiTStandInType { get; set; }
    }
}
