/*
 * Row tying a job group id to a resource group id within a company. It adds an order number, a
 * type int, audit fields with nullable dates and an int RecordId.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class WptJobToRessGrp
    {
        public int WJtRCompanyId { get; set; }
        public int WJtRRessGrpId { get; set; }
        public int WJtRJobGrpId { get; set; }
        public int WJtROrder { get; set; }
        public string CreateBy { get; set; }
        public string ChangeBy { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ChangeDate { get; set; }
        public int RecordId { get; set; }
        public int WJtRType { get; set; }
    }
}
