/*
 * A resource with its group and model ids. AvailableSince is always set, while AvailableUntil may
 * be null.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class WorkRessourceLink
    {
        public int CompanyId { get; set; }
        public int RessourceId { get; set; }
        public int RessourceGroupId { get; set; }
        public int WorkingTimeModelId { get; set; }
        public DateTime AvailableSince { get; set; }
        public DateTime? AvailableUntil { get; set; }
    }
}
