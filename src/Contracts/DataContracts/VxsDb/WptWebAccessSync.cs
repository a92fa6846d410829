/*
 * Entity for WPTWebAccessSyn rows. The Guid key is never generated by the database, and LinkType
 * is stored as a plain int.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class WptWebAccessSync
    {
        public Guid WebAccesSyncId { get; set; }
        public int CompanyId { get; set; }
        public int LinkType { get; set; }
        public int LinkId { get; set; }
        public string Username { get; set; }
        public DateTime WorkDate { get; set; }
    }
}
