/*
 * Four kinds of link a web access sync entry carries; tests store them as int.
 */
namespace SYRATO.Jps2Access.Contracts.SharedContracts
{
    public enum LinkType
    {
        MissingTimeLink,
        WorkRessourceLink,
        WorkingTimeModelLink,
        WorkingTimeLink
    }
}
