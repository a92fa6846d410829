/*
 * Row tying a resource id to a job group id within a company. It adds an order number, audit
 * fields with nullable dates and an int RecordId.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class WptJobGrpToRess
    {
        public int WjReCompanyId { get; set; }
        public int WjReJGrGroupId { get; set; }
        public int WjReRessourceId { get; set; }
        public int WjReOrder { get; set; }
        public string CreateBy { get; set; }
        public string ChangeBy { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ChangeDate { get; set; }
        public int RecordId { get; set; }
    }
}
