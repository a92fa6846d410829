/*
 * Entity for a job group row. It holds company and group ids, a description, audit fields with
 * nullable dates, a separate int RecordId, split settings stored as ints and bools, process-step
 * text fields, a type int and a web-access flag.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class WptJobGroup
    {
        public int WjGrCompanyId { get; set; }
        public int WjGrGroupId { get; set; }
        public string WjGrDescription { get; set; }
        public string CreateBy { get; set; }
        public string ChangeBy { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ChangeDate { get; set; }
        public int RecordId { get; set; }
        public bool WjGrSplitIndividual { get; set; }
        public bool WjGrSplitActive { get; set; }
        public int WjGrSplitMin { get; set; }
        public int WjGrSplitMax { get; set; }
        public int WjGrSplitGreaterThen { get; set; }
        public bool WjGrIsProcessStep { get; set; }
        public string WjGrPsShortDesc { get; set; }
        public int WjGrPsPriority { get; set; }
        public string WjGrPsStaffNr { get; set; }
        public string WjGrPsGroup { get; set; }
        public string WjGrPsFunction { get; set; }
        public bool WjGrQualityQuery { get; set; }
        public int WjGrType { get; set; }
        /// <summary>
        /// A plain bool, so it is never null and reads false when not set.
        /// </summary>
        public bool WjGrWebAccessActive { get; set; }
    }
}
