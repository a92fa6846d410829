/*
 * Data contract for a job group, identified by company id plus job group id. It is also the
 * argument of GetJobgroupRessources.
 */
namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class Jobgroup
    {
        public int CompanyId { get; set; }
        public int JobgroupId { get; set; }
        public string Description { get; set; }
    }
}
