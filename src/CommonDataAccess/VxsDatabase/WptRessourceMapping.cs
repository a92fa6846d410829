/*
 * Entity Framework 6 mapping of WptRessource onto WPTRessources. The key is company id plus
 * resource id, and both key values must come from the caller. The availability dates are optional,
 * while the flags and the group and model ids are required.
 */
using System.Data.Entity.ModelConfiguration;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;

namespace SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase
{
    /// <summary>
    /// Maps the work resources, keyed by company and resource id.
    /// </summary>
    internal class WptRessourceMapping
        : EntityTypeConfiguration<WptRessource>
    {
        public WptRessourceMapping(string schema = "dbo")
        {
            ToTable(schema + ".WPTRessources");
            HasKey(x => new { x.WResCompanyId, x.WResRessourceId });

            // DatabaseGeneratedOption.None means EF sends these key values on insert instead of
            // waiting for the database to produce them. A row saved with a duplicate pair fails on
            // the key.
            Property(x => x.WResCompanyId).HasColumnName("WResCompanyID").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.WResRessourceId).HasColumnName("WResRessourceID").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.WResDisabled).HasColumnName("WResDisabled").IsRequired();
            Property(x => x.WResWebAccessDisabled).HasColumnName("WResWebAccessDisabled").IsRequired();
            // Both availability bounds map to nullable columns, so either may be missing.
            Property(x => x.WResAvailFrom).HasColumnName("WResAvailFrom").IsOptional();
            Property(x => x.WResAvailTo).HasColumnName("WResAvailTo").IsOptional();
            Property(x => x.WResRessorceGroup).HasColumnName("WResRessorceGroup").IsRequired();
            Property(x => x.WResWorkingTimeModell).HasColumnName("WResWorkingTimeModell").IsRequired();
        }
    }
}
