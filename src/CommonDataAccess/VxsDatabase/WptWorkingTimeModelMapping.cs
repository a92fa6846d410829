/*
 * Entity Framework 6 mapping of WptWorkingTimeModel onto the WptWorkingTimeModel table. The key is
 * RecordID alone. Every other column is optional, matching the nullable properties of the entity,
 * and the string columns get maximum lengths that EF checks before saving. The parameterless
 * constructor and the schema constructor produce the same mapping for "dbo".
 */
using System.Data.Entity.ModelConfiguration;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;

namespace SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase
{
    internal class WptWorkingTimeModelMapping : EntityTypeConfiguration<WptWorkingTimeModel>
    {
        /// <summary>
        /// Delegates to the schema constructor, so both paths build an identical mapping.
        /// </summary>
        public WptWorkingTimeModelMapping()
            : this("dbo")
        {
        }

        public WptWorkingTimeModelMapping(string schema)
        {
            ToTable(schema + ".WptWorkingTimeModel");
            // An anonymous type with one member gives the same single-column key as x =>
            // x.RecordId.
            HasKey(x => new { x.RecordId });

            // No DatabaseGeneratedOption is set here, unlike WptRessourceMapping. EF's convention
            // for a single integer key therefore applies and treats RecordID as
            // database-generated.
            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            Property(x => x.WomoAutosaveTime).HasColumnName("WomoAutosaveTime").IsOptional();
            Property(x => x.WomoAutorefreshTime).HasColumnName("WomoAutorefreshTime").IsOptional();
            Property(x => x.WomoMaxDaysToDisplay).HasColumnName("WomoMaxDaysToDisplay").IsOptional();
            // A string of at most 20 characters; the mapping does not fix its format.
            Property(x => x.WomoFirstWorkDayOfWeek).HasColumnName("WomoFirstWorkDayOfWeek").IsOptional().HasMaxLength(20);
            Property(x => x.WomoDefaultTimeFrom).HasColumnName("WomoDefaultTimeFrom").IsOptional();
            Property(x => x.WomoDefaultTimeTo).HasColumnName("WomoDefaultTimeTo").IsOptional();
            // The default break time is stored as text of at most 5 characters, not as a number or
            // time value.
            Property(x => x.WomoDefaultBreakTime).HasColumnName("WomoDefaultBreakTime").IsOptional().HasMaxLength(5);
            Property(x => x.WomoDefaultPaidBreak).HasColumnName("WomoDefaultPaidBreak").IsOptional();
            Property(x => x.WomoNormalPaidBreak).HasColumnName("WomoNormalPaidBreak").IsOptional();
            Property(x => x.WomoDefaultTimeOff).HasColumnName("WomoDefaultTimeOff").IsOptional();
            Property(x => x.WomoDefaultTimeOn).HasColumnName("WomoDefaultTimeOn").IsOptional();
            Property(x => x.WomoRessDefaultId).HasColumnName("WomoRessDefaultID").IsOptional();
            Property(x => x.WomoDefaultComp1).HasColumnName("WomoDefaultComp1").IsOptional();
            Property(x => x.WomoDefaultComp2).HasColumnName("WomoDefaultComp2").IsOptional();
            Property(x => x.WomoDefaultComp3).HasColumnName("WomoDefaultComp3").IsOptional();
            Property(x => x.WomoDefaultComp4).HasColumnName("WomoDefaultComp4").IsOptional();
            Property(x => x.WomoDefaultComp5).HasColumnName("WomoDefaultComp5").IsOptional();
            Property(x => x.WomoDefaultComp6).HasColumnName("WomoDefaultComp6").IsOptional();
            Property(x => x.WomoNrOfCompToSelect).HasColumnName("WomoNrOfCompToSelect").IsOptional();
            // The seven WomoTimeNorm columns follow in the order Sat, Sun, Mo, Di, Mi, Do, Fr. All
            // are optional doubles.
            Property(x => x.WomoTimeNormSat).HasColumnName("WomoTimeNormSat").IsOptional();
            Property(x => x.WomoTimeNormSun).HasColumnName("WomoTimeNormSun").IsOptional();
            Property(x => x.WomoTimeNormMo).HasColumnName("WomoTimeNormMo").IsOptional();
            Property(x => x.WomoTimeNormDi).HasColumnName("WomoTimeNormDi").IsOptional();
            Property(x => x.WomoTimeNormMi).HasColumnName("WomoTimeNormMi").IsOptional();
            Property(x => x.WomoTimeNormDo).HasColumnName("WomoTimeNormDo").IsOptional();
            Property(x => x.WomoTimeNormFr).HasColumnName("WomoTimeNormFr").IsOptional();
            Property(x => x.WomoNormFreizeit).HasColumnName("WomoNormFreizeit").IsOptional();
            Property(x => x.WomoNormUlaub).HasColumnName("WomoNormUlaub").IsOptional();
            Property(x => x.WomoNormKrank).HasColumnName("WomoNormKrank").IsOptional();
            Property(x => x.WomoNormWeiterbildung).HasColumnName("WomoNormWeiterbildung").IsOptional();
            Property(x => x.WomoNormUberstunden).HasColumnName("WomoNormUberstunden").IsOptional();
            Property(x => x.WomoNormUberstundenAbbau).HasColumnName("WomoNormUberstundenAbbau").IsOptional();
            Property(x => x.WomoNoJobWorkingHour).HasColumnName("WomoNoJobWorkingHour").IsOptional();
            Property(x => x.WomoJobGroupIndex).HasColumnName("WomoJobGroupIndex").IsOptional();
            Property(x => x.WomoAllowEntry).HasColumnName("WomoAllowEntry").IsOptional();
            Property(x => x.WomoDbName).HasColumnName("WomoDbName").IsOptional().HasMaxLength(50);
            // WomoDbDate is text capped at 10 characters, not a date column, so EF does no date
            // conversion on it.
            Property(x => x.WomoDbDate).HasColumnName("WomoDbDate").IsOptional().HasMaxLength(10);
        }
    }
}
