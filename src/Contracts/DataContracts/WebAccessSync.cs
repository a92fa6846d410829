/*
 * Contract counterpart of WptWebAccessSync, with LinkType as the shared enum instead of an int.
 * The example program reads its Guid id back after UpdateWebAccessSync.
 */
using System;
using SYRATO.Jps2Access.Contracts.SharedContracts;

namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class WebAccessSync
    {
        public Guid WebAccesSyncId { get; set; }
        public int CompanyId { get; set; }
        public LinkType LinkType { get; set; }
        public int LinkId { get; set; }
        public string Username { get; set; }
        public DateTime WorkDate { get; set; }
    }
}
