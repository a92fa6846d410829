/*
 * Entity mapped by WptRessourceMapping onto WPTRessources and keyed by company plus resource id.
 * Both availability bounds are nullable, and the group and model ids are required ints.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class WptRessource
    {
        public int WResCompanyId { get; set; }
        public int WResRessourceId { get; set; }
        public bool WResDisabled { get; set; }
        public bool WResWebAccessDisabled { get; set; }
        public DateTime? WResAvailFrom { get; set; }
        public DateTime? WResAvailTo { get; set; }
        public int WResRessorceGroup { get; set; }
        public int WResWorkingTimeModell { get; set; }
    }
}
