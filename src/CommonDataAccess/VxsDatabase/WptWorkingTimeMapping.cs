using System.Data.Entity.ModelConfiguration;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;

namespace SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase
{
    /// <summary>
    /// Maps the differing working times of a resource, one row per day and span, keyed by RecordID
    /// alone.
    /// </summary>
    internal class WptWorkingTimeMapping
        : EntityTypeConfiguration<WptWorkingTime>
    {
        public WptWorkingTimeMapping(string schema = "dbo")
        {
            ToTable(schema + ".WPTWorkingTimes");
            HasKey(x => x.RecordId);

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.WWoTiCompanyId).HasColumnName("WWoTiCompanyID").IsRequired();
            Property(x => x.WWoTiResId).HasColumnName("WWoTiResID").IsRequired();
            Property(x => x.WWoTiDay).HasColumnName("WWoTiDay").IsOptional();
            // Start and end are minutes after midnight of WWoTiDay.
            Property(x => x.WWoTiStart).HasColumnName("WWoTiStart").IsRequired();
            Property(x => x.WWoTiEnd).HasColumnName("WWoTiEnd").IsRequired();
        }
    }
}
