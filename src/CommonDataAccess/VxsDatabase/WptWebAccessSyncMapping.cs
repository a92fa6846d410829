using System.Data.Entity.ModelConfiguration;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;

namespace SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase
{
    /// <summary>
    /// Maps the sync table of the web access, created by the WptWebAccessSync migration.
    /// </summary>
    internal class WptWebAccessSyncMapping
        : EntityTypeConfiguration<WptWebAccessSync>
    {
        public WptWebAccessSyncMapping(string schema = "dbo")
        {
            ToTable(schema + ".WPTWebAccessSyn");
            HasKey(x => x.WebAccesSyncId);

            // The id is set by the component before insert, never by the database.
            Property(x => x.WebAccesSyncId).HasColumnName("WebAccesSyncId").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.CompanyId).HasColumnName("CompanyID").IsRequired();
            Property(x => x.LinkType).HasColumnName("LinkType").IsRequired();
            Property(x => x.LinkId).HasColumnName("LinkID").IsRequired();
            Property(x => x.Username).HasColumnName("Username").IsRequired().HasMaxLength(50);
            Property(x => x.WorkDate).HasColumnName("WorkDate").IsRequired();
        }
    }
}
