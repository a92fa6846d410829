/*
 * Maps the WptJobGroup entity onto the WPTJobGroups table through Entity Framework's fluent
 * configuration, fixing the table name, composite key, column names, nullability and string
 * lengths. The constructor does all the work, and the mapping takes effect only when an instance
 * is added to a model builder's configurations before the model is built.
 */
using System.Data.Entity.ModelConfiguration;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;

namespace SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase
{
    internal class WptJobGroupMapping
        : EntityTypeConfiguration<WptJobGroup>
    {
        public WptJobGroupMapping(string schema = "dbo")
        {
            // The schema is joined to the table name exactly as given, so "sales" yields
            // "sales.WPTJobGroups". With no argument the table is in dbo.
            ToTable(schema + ".WPTJobGroups");
            // A row is identified by company and group together, so the same group ID can appear
            // under different companies.
            HasKey(x => new { x.WjGrCompanyId, x.WjGrGroupId });

            // DatabaseGeneratedOption.None on both key parts means the caller must set them before
            // an insert, because the database does not supply them.
            Property(x => x.WjGrCompanyId).HasColumnName("WJGrCompanyID").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.WjGrGroupId).HasColumnName("WJGrGroupID").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            // Entity Framework checks these length limits when saving, so a 51-character
            // description fails validation instead of being cut short.
            Property(x => x.WjGrDescription).HasColumnName("WJGrDescription").IsOptional().HasMaxLength(50);
            Property(x => x.CreateBy).HasColumnName("CreateBy").IsOptional().HasMaxLength(50);
            Property(x => x.ChangeBy).HasColumnName("ChangeBy").IsOptional().HasMaxLength(50);
            Property(x => x.CreateDate).HasColumnName("CreateDate").IsOptional();
            Property(x => x.ChangeDate).HasColumnName("ChangeDate").IsOptional();
            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            Property(x => x.WjGrSplitIndividual).HasColumnName("WJGrSplitIndividual").IsRequired();
            Property(x => x.WjGrSplitActive).HasColumnName("WJGrSplitActive").IsRequired();
            Property(x => x.WjGrSplitMin).HasColumnName("WJGrSplitMin").IsRequired();
            Property(x => x.WjGrSplitMax).HasColumnName("WJGrSplitMax").IsRequired();
            Property(x => x.WjGrSplitGreaterThen).HasColumnName("WJGrSplitGreaterThen").IsRequired();
            Property(x => x.WjGrIsProcessStep).HasColumnName("WJGrIsProcessStep").IsRequired();
            // This column allows only 10 characters, fewer than any other text column in this
            // mapping.
            Property(x => x.WjGrPsShortDesc).HasColumnName("WJGrPSShortDesc").IsOptional().HasMaxLength(10);
            Property(x => x.WjGrPsPriority).HasColumnName("WJGrPSPriority").IsRequired();
            Property(x => x.WjGrPsStaffNr).HasColumnName("WJGrPSStaffNr").IsOptional().HasMaxLength(100);
            Property(x => x.WjGrPsGroup).HasColumnName("WJGrPSGroup").IsOptional().HasMaxLength(100);
            Property(x => x.WjGrPsFunction).HasColumnName("WJGrPSFunction").IsOptional().HasMaxLength(100);
            Property(x => x.WjGrQualityQuery).HasColumnName("WJGrQualityQuery").IsRequired();
            Property(x => x.WjGrType).HasColumnName("WJGrType").IsRequired();
            Property(x => x.WjGrWebAccessActive).HasColumnName("WJGrWebAccessActive").IsRequired();
        }
    }
}
