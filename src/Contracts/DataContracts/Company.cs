/*
 * Data contract carrying a company id and its description.
 */
namespace SYRATO.Jps2Access.Contracts.DataContracts
{
    public class Company
    {
        public int CompanyId { get; set; }
        public string Description { get; set; }
    }
}
