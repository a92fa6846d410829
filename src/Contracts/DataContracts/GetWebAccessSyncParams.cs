/*
 * Bundles the arguments of ICommonDataAccess.GetWebAccessSync: connection string, user name,
 * LinkType and a date range, all in one object.
 */
using System;
using SYRATO.Jps2Access.Contracts.SharedContracts;

namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class GetWebAccessSyncParams
    {
        public string ConnectionString { get; set; }
        public string Username { get; set; }
        public LinkType LinkType { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
    }
}
