/*
 * Absence entry of a resource within a company. It holds a DateTime From, a TimeSpan To, a
 * whole-day flag and a MissingTimeType.
 */
using System;
using SYRATO.Jps2Access.Contracts.SharedContracts;

namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class MissingTimeLink
    {
        public int CompanyId { get; set; }
        public int RessourceId { get; set; }
        public DateTime From { get; set; }
        public TimeSpan To { get; set; }
        public bool WholeDay { get; set; }
        public MissingTimeType MissingTimeType { get; set; }
    }
}
