/*
 * Entity Framework 6 mapping of QCompany onto the Q_Company table in a caller-chosen schema. It
 * sets a composite key of ten columns and spells each column name out, because several differ from
 * the property in case, such as RecordID. It also marks the value and flag columns required and
 * caps every string column with a maximum length that EF checks before saving.
 */
using System.Data.Entity.ModelConfiguration;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;

namespace SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase
{
    // Q_Company
    internal class QCompanyMapping : EntityTypeConfiguration<QCompany>
    {
        /// <summary>
        /// The schema is joined with a dot, so the default gives "dbo.Q_Company". Any other schema
        /// string moves the whole table.
        /// </summary>
        public QCompanyMapping(string schema = "dbo")
        {
            ToTable(schema + ".Q_Company");
            // The key is made of all ten non-nullable numeric and flag properties. EF treats two
            // rows as the same entity only when all ten match, and a query yields one tracked
            // instance per distinct key.
            HasKey(x => new { x.RecordId, x.CompAddrId, x.CompCompId, x.CompCurr1Decimals, x.CompCurr2Decimals, x.CompEnableCurr2, x.CompCurr1Id, x.CompCurr2Id, x.CompDefpaymentCond, x.AnspDied });

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            Property(x => x.CompAddrId).HasColumnName("CompAddrID").IsRequired();
            Property(x => x.CompCompId).HasColumnName("CompCompId").IsRequired();
            Property(x => x.CompDescription1).HasColumnName("CompDescription1").IsOptional().HasMaxLength(50);
            Property(x => x.CompDescription2).HasColumnName("CompDescription2").IsOptional().HasMaxLength(50);
            Property(x => x.CompDescription3).HasColumnName("CompDescription3").IsOptional().HasMaxLength(50);
            Property(x => x.CompDescription4).HasColumnName("CompDescription4").IsOptional().HasMaxLength(50);
            Property(x => x.AdreStrasse).HasColumnName("AdreStrasse").IsOptional().HasMaxLength(250);
            Property(x => x.AdreLand).HasColumnName("AdreLand").IsOptional().HasMaxLength(5);
            Property(x => x.AdrePlz).HasColumnName("AdrePlz").IsOptional().HasMaxLength(10);
            Property(x => x.AdreOrt).HasColumnName("AdreOrt").IsOptional().HasMaxLength(50);
            Property(x => x.AdrePfPlz).HasColumnName("AdrePfPlz").IsOptional().HasMaxLength(10);
            Property(x => x.AdrePostfach).HasColumnName("AdrePostfach").IsOptional().HasMaxLength(50);
            Property(x => x.CompCurr1Symbol).HasColumnName("CompCurr1Symbol").IsOptional().HasMaxLength(5);
            Property(x => x.CompCurr2Symbol).HasColumnName("CompCurr2Symbol").IsOptional().HasMaxLength(5);
            Property(x => x.CompCurr1Decimals).HasColumnName("CompCurr1Decimals").IsRequired();
            Property(x => x.CompCurr2Decimals).HasColumnName("CompCurr2Decimals").IsRequired();
            // CompCurrFactor is the only nullable number and stays out of the key, since key
            // columns must be required.
            Property(x => x.CompCurrFactor).HasColumnName("CompCurrFactor").IsOptional();
            Property(x => x.CompEnableCurr2).HasColumnName("CompEnableCurr2").IsRequired();
            Property(x => x.CompCurr1Id).HasColumnName("CompCurr1ID").IsRequired();
            Property(x => x.CompCurr2Id).HasColumnName("CompCurr2ID").IsRequired();
            // The postage address allows 250 characters, like AdreStrasse, while most other text
            // columns stop at 50.
            Property(x => x.CompPostageAdress).HasColumnName("CompPostageAdress").IsOptional().HasMaxLength(250);
            Property(x => x.CompDefpaymentCond).HasColumnName("CompDefpaymentCond").IsRequired();
            Property(x => x.AnspDied).HasColumnName("AnspDied").IsRequired();
            Property(x => x.CompDbName).HasColumnName("CompDbName").IsOptional().HasMaxLength(50);
        }
    }
}
