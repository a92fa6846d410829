/*
 * Maps the Wpt entity classes onto their SQL tables for Entity Framework code first. Each
 * configuration class sets the table name, the primary key and, for every property, its column
 * name, whether it may be null and, where given, a maximum length. VxsContext adds one instance of
 * each to its model builder, through either OnModelCreating or CreateModel with a schema chosen by
 * the caller. The schema string is prefixed to the table name, so "sales" yields
 * sales.WptJobGroup. The constructors only record settings; nothing reaches the database until the
 * context builds its model. Any change here changes the model that VcsContextInitializer compares
 * against the database.
 */
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;

namespace SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase
{
    // WptJobGroup
    /// <summary>
    /// Each mapping's parameterless constructor forwards to "dbo", so OnModelCreating always maps
    /// to the dbo schema. Other schemas are reachable only through CreateModel.
    /// </summary>
    internal class WptJobGroupMapping : EntityTypeConfiguration<WptJobGroup>
    {
        public WptJobGroupMapping()
            : this("dbo")
        {
        }

        /// <summary>
        /// ToTable receives a dotted name such as "dbo.WptJobGroup", which Entity Framework splits
        /// into schema dbo and table WptJobGroup. The schema therefore must not contain a dot of
        /// its own.
        /// </summary>
        public WptJobGroupMapping(string schema)
        {
            ToTable(schema + ".WptJobGroup");
            // The single-column key means DbSet.Find takes one value, the RecordId.
            HasKey(x => new { x.RecordId });

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            Property(x => x.RecordId).HasColumnName("JobGrID").IsRequired();
            // The six description columns accept null and are capped at 50 characters. Entity
            // Framework validation on SaveChanges rejects a longer string before any SQL is sent.
            Property(x => x.JobGrDescription1).HasColumnName("JobGrDescription1").IsOptional().HasMaxLength(50);
            Property(x => x.JobGrDescription2).HasColumnName("JobGrDescription2").IsOptional().HasMaxLength(50);
            Property(x => x.JobGrDescription3).HasColumnName("JobGrDescription3").IsOptional().HasMaxLength(50);
            Property(x => x.JobGrDescription4).HasColumnName("JobGrDescription4").IsOptional().HasMaxLength(50);
            Property(x => x.JobGrDescription5).HasColumnName("JobGrDescription5").IsOptional().HasMaxLength(50);
            Property(x => x.JobGrDescription6).HasColumnName("JobGrDescription6").IsOptional().HasMaxLength(50);
            Property(x => x.JobGrSortIndex).HasColumnName("JobGrSortIndex").IsOptional();
        }
    }    // WptJobGrpToRess
    /// <summary>
    /// Maps WptJobGrpToRess rows, whose identity is the combination of the record, the job group
    /// and the Ress id rather than RecordId alone.
    /// </summary>
    internal class WptJobGrpToRessMapping : EntityTypeConfiguration<WptJobGrpToRess>
    {
        public WptJobGrpToRessMapping()
            : this("dbo")
        {
        }

        public WptJobGrpToRessMapping(string schema)
        {
            ToTable(schema + ".WptJobGrpToRess");
            // The key order is RecordId, JobGrId, RessId, and DbSet.Find must receive values in
            // this order. For example, Find(7, 2, 15) looks up RecordID 7, JobGrID 2, RessID 15.
            HasKey(x => new { x.RecordId, x.JobGrId, x.RessId });

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            Property(x => x.JobGrId).HasColumnName("JobGrID").IsRequired();
            Property(x => x.RessId).HasColumnName("RessID").IsRequired();
            // JgrToRessDeleted is required but is not part of the key, so changing it updates the
            // tracked row in place.
            Property(x => x.JgrToRessDeleted).HasColumnName("JgrToRessDeleted").IsRequired();
        }
    }    // WptJobToRessGrp
    /// <summary>
    /// Maps WptJobToRessGrp with a three-part key, in the same way as the mapping above it, but
    /// keyed by job and RessGr id.
    /// </summary>
    internal class WptJobToRessGrpMapping : EntityTypeConfiguration<WptJobToRessGrp>
    {
        public WptJobToRessGrpMapping()
            : this("dbo")
        {
        }

        public WptJobToRessGrpMapping(string schema)
        {
            ToTable(schema + ".WptJobToRessGrp");
            // Find on this set expects RecordId, JobId and RessGrId in that order.
            HasKey(x => new { x.RecordId, x.JobId, x.RessGrId });

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            Property(x => x.JobId).HasColumnName("JobID").IsRequired();
            Property(x => x.RessGrId).HasColumnName("RessGrID").IsRequired();
            // JgrDeleted must always have a value and lies outside the key, so it can be changed
            // on a tracked entity.
            Property(x => x.JgrDeleted).HasColumnName("JgrDeleted").IsRequired();
        }
    }    // WptMissingTime
    /// <summary>
    /// Maps WptMissingTime, a table keyed by RecordId alone, whose columns all carry the lowercase
    /// wekt prefix.
    /// </summary>
    internal class WptMissingTimeMapping : EntityTypeConfiguration<WptMissingTime>
    {
        public WptMissingTimeMapping()
            : this("dbo")
        {
        }

        public WptMissingTimeMapping(string schema)
        {
            ToTable(schema + ".WptMissingTime");
            HasKey(x => new { x.RecordId });

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            // HasColumnName fixes the exact column spelling, so the lowercase wekt column names
            // differ from the Wekt property names only in case. All of these columns allow null.
            Property(x => x.WektDay).HasColumnName("wektDay").IsOptional();
            Property(x => x.WektMonth).HasColumnName("wektMonth").IsOptional();
            Property(x => x.WektDate).HasColumnName("wektDate").IsOptional();
            // The from, to and break-time strings are limited to 5 characters. A longer value
            // fails validation on SaveChanges.
            Property(x => x.WektFrom).HasColumnName("wektFrom").IsOptional().HasMaxLength(5);
            Property(x => x.WektTo).HasColumnName("wektTo").IsOptional().HasMaxLength(5);
            Property(x => x.WektBreakTime).HasColumnName("wektBreakTime").IsOptional().HasMaxLength(5);
            Property(x => x.WektPaidBreak).HasColumnName("wektPaidBreak").IsOptional();
            Property(x => x.WektMinutes).HasColumnName("wektMinutes").IsOptional();
            Property(x => x.WektNetHours).HasColumnName("wektNetHours").IsOptional();
            Property(x => x.WektComment).HasColumnName("wektComment").IsOptional();
        }
    }    // WptRessAndJob
    /// <summary>
    /// Maps WptRessAndJob, which joins job, Kunde and Ress fields in one row and uses an eight-part
    /// key.
    /// </summary>
    internal class WptRessAndJobMapping : EntityTypeConfiguration<WptRessAndJob>
    {
        public WptRessAndJobMapping()
            : this("dbo")
        {
        }

        public WptRessAndJobMapping(string schema)
        {
            ToTable(schema + ".WptRessAndJob");
            // All eight values, including the three deleted flags, HasWorkTime and IsProduction,
            // form the entity identity. Find needs all eight in this order. A tracked entity
            // cannot have any of them changed; Entity Framework throws instead, so flipping a flag
            // means removing the entity and adding a new one.
            HasKey(x => new { x.RecordId, x.JobId, x.RessId, x.JobDeleted, x.RessDeleted, x.RessAndJobDeleted, x.HasWorkTime, x.IsProduction });

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            Property(x => x.JobId).HasColumnName("JobID").IsRequired();
            Property(x => x.RessId).HasColumnName("RessID").IsRequired();
            // The string columns below are capped at lengths from 10 to 250 characters.
            // JobCompletedMsg, JobContractDate, KundeNr and RAJAssignedName carry no length limit.
            Property(x => x.JobNr).HasColumnName("JobNr").IsOptional().HasMaxLength(50);
            Property(x => x.JobSearch).HasColumnName("JobSearch").IsOptional().HasMaxLength(50);
            Property(x => x.JobName).HasColumnName("JobName").IsOptional().HasMaxLength(100);
            Property(x => x.JobDeleted).HasColumnName("JobDeleted").IsRequired();
            Property(x => x.JobStatus).HasColumnName("JobStatus").IsOptional().HasMaxLength(100);
            Property(x => x.JobCompletedMsg).HasColumnName("JobCompletedMsg").IsOptional();
            Property(x => x.JobContractSigned).HasColumnName("JobContractSigned").IsOptional().HasMaxLength(10);
            Property(x => x.JobContractDate).HasColumnName("JobContractDate").IsOptional();
            Property(x => x.KundeNr).HasColumnName("KundeNr").IsOptional();
            Property(x => x.KundeKurzbezeichnung).HasColumnName("KundeKurzbezeichnung").IsOptional().HasMaxLength(200);
            Property(x => x.KundeName).HasColumnName("KundeName").IsOptional().HasMaxLength(100);
            Property(x => x.KundeOrt).HasColumnName("KundeOrt").IsOptional().HasMaxLength(50);
            // These Ress columns use the same names and length caps as in WptRessourceMapping, so
            // the two mappings agree on, for example, RessAdresse at 250 and RessPlz at 20.
            Property(x => x.RessKz).HasColumnName("RessKz").IsOptional().HasMaxLength(50);
            Property(x => x.RessName).HasColumnName("RessName").IsOptional().HasMaxLength(100);
            Property(x => x.RessAdresse).HasColumnName("RessAdresse").IsOptional().HasMaxLength(250);
            Property(x => x.RessPlz).HasColumnName("RessPlz").IsOptional().HasMaxLength(20);
            Property(x => x.RessOrt).HasColumnName("RessOrt").IsOptional().HasMaxLength(50);
            Property(x => x.RessTelefonGeschaeft).HasColumnName("RessTelefonGeschaeft").IsOptional().HasMaxLength(50);
            Property(x => x.RessTelefonPrivat).HasColumnName("RessTelefonPrivat").IsOptional().HasMaxLength(50);
            Property(x => x.RessTelefonMobil).HasColumnName("RessTelefonMobil").IsOptional().HasMaxLength(50);
            Property(x => x.RessTelefonSonstige).HasColumnName("RessTelefonSonstige").IsOptional().HasMaxLength(50);
            Property(x => x.RessEMailGeschaeft).HasColumnName("RessEMailGeschaeft").IsOptional().HasMaxLength(250);
            Property(x => x.RessEMailPrivat).HasColumnName("RessEMailPrivat").IsOptional().HasMaxLength(250);
            Property(x => x.RessDeleted).HasColumnName("RessDeleted").IsRequired();
            // The six RAJ description columns follow the same 50-character limit as the job group
            // descriptions.
            Property(x => x.RAJDescription1).HasColumnName("RAJDescription1").IsOptional().HasMaxLength(50);
            Property(x => x.RAJDescription2).HasColumnName("RAJDescription2").IsOptional().HasMaxLength(50);
            Property(x => x.RAJDescription3).HasColumnName("RAJDescription3").IsOptional().HasMaxLength(50);
            Property(x => x.RAJDescription4).HasColumnName("RAJDescription4").IsOptional().HasMaxLength(50);
            Property(x => x.RAJDescription5).HasColumnName("RAJDescription5").IsOptional().HasMaxLength(50);
            Property(x => x.RAJDescription6).HasColumnName("RAJDescription6").IsOptional().HasMaxLength(50);
            Property(x => x.RAJAssignedName).HasColumnName("RAJAssignedName").IsOptional();
            // These three required flags are also key members, so each of them must hold a value
            // on every row.
            Property(x => x.RessAndJobDeleted).HasColumnName("RessAndJobDeleted").IsRequired();
            Property(x => x.HasWorkTime).HasColumnName("HasWorkTime").IsRequired();
            Property(x => x.IsProduction).HasColumnName("IsProduction").IsRequired();
        }
    }    // WptRessource
    /// <summary>
    /// Maps WptRessource, keyed by RecordId alone, with the contact fields capped at 20 to 250
    /// characters.
    /// </summary>
    internal class WptRessourceMapping : EntityTypeConfiguration<WptRessource>
    {
        public WptRessourceMapping()
            : this("dbo")
        {
        }

        public WptRessourceMapping(string schema)
        {
            ToTable(schema + ".WptRessource");
            HasKey(x => new { x.RecordId });

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            Property(x => x.RessKz).HasColumnName("RessKz").IsOptional().HasMaxLength(50);
            Property(x => x.RessSearch).HasColumnName("RessSearch").IsOptional().HasMaxLength(50);
            Property(x => x.RessName).HasColumnName("RessName").IsOptional().HasMaxLength(100);
            Property(x => x.RessAdresse).HasColumnName("RessAdresse").IsOptional().HasMaxLength(250);
            Property(x => x.RessPlz).HasColumnName("RessPlz").IsOptional().HasMaxLength(20);
            Property(x => x.RessOrt).HasColumnName("RessOrt").IsOptional().HasMaxLength(50);
            Property(x => x.RessTelefonGeschaeft).HasColumnName("RessTelefonGeschaeft").IsOptional().HasMaxLength(50);
            Property(x => x.RessTelefonPrivat).HasColumnName("RessTelefonPrivat").IsOptional().HasMaxLength(50);
            Property(x => x.RessTelefonMobil).HasColumnName("RessTelefonMobil").IsOptional().HasMaxLength(50);
            Property(x => x.RessTelefonSonstige).HasColumnName("RessTelefonSonstige").IsOptional().HasMaxLength(50);
            Property(x => x.RessEMailGeschaeft).HasColumnName("RessEMailGeschaeft").IsOptional().HasMaxLength(250);
            Property(x => x.RessEMailPrivat).HasColumnName("RessEMailPrivat").IsOptional().HasMaxLength(250);
            // RessDeleted is the only required column besides the key.
            Property(x => x.RessDeleted).HasColumnName("RessDeleted").IsRequired();
            // The last four columns accept null and have no length cap, so no length validation
            // applies to them.
            Property(x => x.RessNamePC).HasColumnName("RessNamePC").IsOptional();
            Property(x => x.RessNameUser).HasColumnName("RessNameUser").IsOptional();
            Property(x => x.RessNamePass).HasColumnName("RessNamePass").IsOptional();
            Property(x => x.RessHasDefaultWorkingTime).HasColumnName("RessHasDefaultWorkingTime").IsOptional();
        }
    }    // WptWorkingTime
    /// <summary>
    /// Maps WptWorkingTime, whose rows are identified by RecordId together with the Ress-and-job
    /// id.
    /// </summary>
    internal class WptWorkingTimeMapping : EntityTypeConfiguration<WptWorkingTime>
    {
        public WptWorkingTimeMapping()
            : this("dbo")
        {
        }

        public WptWorkingTimeMapping(string schema)
        {
            ToTable(schema + ".WptWorkingTime");
            // The key order is RecordId then RessJobId, so Find takes those two values in that
            // order.
            HasKey(x => new { x.RecordId, x.RessJobId });

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            // The property is named RessJobId but the column is RessAndJobID. Queries use the
            // property name, while SQL uses the column name.
            Property(x => x.RessJobId).HasColumnName("RessAndJobID").IsRequired();
            Property(x => x.WotiDay).HasColumnName("wotiDay").IsOptional();
            Property(x => x.WotiMonth).HasColumnName("wotiMonth").IsOptional();
            Property(x => x.WotiDate).HasColumnName("wotiDate").IsOptional();
            Property(x => x.WotiFrom).HasColumnName("wotiFrom").IsOptional().HasMaxLength(5);
            Property(x => x.WotiTo).HasColumnName("wotiTo").IsOptional().HasMaxLength(5);
            Property(x => x.WotiBreakTime).HasColumnName("wotiBreakTime").IsOptional().HasMaxLength(5);
            Property(x => x.WotiPaidBreak).HasColumnName("wotiPaidBreak").IsOptional();
            Property(x => x.WotiMinutes).HasColumnName("wotiMinutes").IsOptional();
            Property(x => x.WotiNetHours).HasColumnName("wotiNetHours").IsOptional();
            Property(x => x.WotiComment).HasColumnName("wotiComment").IsOptional();
            // TimeOff and TimeOn share the 5-character limit of the from, to and break-time
            // columns above.
            Property(x => x.WotiTimeOff).HasColumnName("wotiTimeOff").IsOptional().HasMaxLength(5);
            Property(x => x.WotiTimeOn).HasColumnName("wotiTimeOn").IsOptional().HasMaxLength(5);
            // The six job description columns are capped at 50 characters, the same limit used by
            // the job group and RAJ descriptions.
            Property(x => x.WotiJDescription1).HasColumnName("wotiJDescription1").IsOptional().HasMaxLength(50);
            Property(x => x.WotiJDescription2).HasColumnName("wotiJDescription2").IsOptional().HasMaxLength(50);
            Property(x => x.WotiJDescription3).HasColumnName("wotiJDescription3").IsOptional().HasMaxLength(50);
            Property(x => x.WotiJDescription4).HasColumnName("wotiJDescription4").IsOptional().HasMaxLength(50);
            Property(x => x.WotiJDescription5).HasColumnName("wotiJDescription5").IsOptional().HasMaxLength(50);
            Property(x => x.WotiJDescription6).HasColumnName("wotiJDescription6").IsOptional().HasMaxLength(50);
            Property(x => x.WotiAssignedName).HasColumnName("wotiAssignedName").IsOptional();
            Property(x => x.WotiAssignedNameAdd).HasColumnName("wotiAssignedNameAdd").IsOptional();
        }
    }    // WptWoTiMoWeek
    /// <summary>
    /// Maps WptWoTiMoWeek, keyed by RecordId, the Ress-and-job id, WotimoWeekAkt and
    /// WotimoWeekIndex.
    /// </summary>
    internal class WptWoTiMoWeekMapping : EntityTypeConfiguration<WptWoTiMoWeek>
    {
        public WptWoTiMoWeekMapping()
            : this("dbo")
        {
        }

        public WptWoTiMoWeekMapping(string schema)
        {
            ToTable(schema + ".WptWoTiMoWeek");
            // Because WotimoWeekAkt and WotimoWeekIndex are key members, a tracked row cannot have
            // them changed. Find needs all four values in this order.
            HasKey(x => new { x.RecordId, x.RessJobId, x.WotimoWeekAkt, x.WotimoWeekIndex });

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            // As in WptWorkingTime, the RessJobId property maps to the RessAndJobID column.
            Property(x => x.RessJobId).HasColumnName("RessAndJobID").IsRequired();
            Property(x => x.WotimoWeekAkt).HasColumnName("WotimoWeekAkt").IsRequired();
            Property(x => x.WotimoWeekIndex).HasColumnName("WotimoWeekIndex").IsRequired();
            // Five blocks follow, prefixed Mo, Di, Mi, Do and Fr. Each has the same seven columns:
            // From, To, BreakTime, PaidBreak, Minutes, NetHours and Comment. Only BreakTime
            // carries a length limit, of 5, and all of them accept null.
            Property(x => x.WotimoMoFrom).HasColumnName("WotimoMoFrom").IsOptional();
            Property(x => x.WotimoMoTo).HasColumnName("WotimoMoTo").IsOptional();
            Property(x => x.WotimoMoBreakTime).HasColumnName("WotimoMoBreakTime").IsOptional().HasMaxLength(5);
            Property(x => x.WotimoMoPaidBreak).HasColumnName("WotimoMoPaidBreak").IsOptional();
            Property(x => x.WotimoMoMinutes).HasColumnName("WotimoMoMinutes").IsOptional();
            Property(x => x.WotimoMoNetHours).HasColumnName("WotimoMoNetHours").IsOptional();
            Property(x => x.WotimoMoComment).HasColumnName("WotimoMoComment").IsOptional();
            Property(x => x.WotimoDiFrom).HasColumnName("WotimoDiFrom").IsOptional();
            Property(x => x.WotimoDiTo).HasColumnName("WotimoDiTo").IsOptional();
            Property(x => x.WotimoDiBreakTime).HasColumnName("WotimoDiBreakTime").IsOptional().HasMaxLength(5);
            Property(x => x.WotimoDiPaidBreak).HasColumnName("WotimoDiPaidBreak").IsOptional();
            Property(x => x.WotimoDiMinutes).HasColumnName("WotimoDiMinutes").IsOptional();
            Property(x => x.WotimoDiNetHours).HasColumnName("WotimoDiNetHours").IsOptional();
            Property(x => x.WotimoDiComment).HasColumnName("WotimoDiComment").IsOptional();
            Property(x => x.WotimoMiFrom).HasColumnName("WotimoMiFrom").IsOptional();
            Property(x => x.WotimoMiTo).HasColumnName("WotimoMiTo").IsOptional();
            Property(x => x.WotimoMiBreakTime).HasColumnName("WotimoMiBreakTime").IsOptional().HasMaxLength(5);
            Property(x => x.WotimoMiPaidBreak).HasColumnName("WotimoMiPaidBreak").IsOptional();
            Property(x => x.WotimoMiMinutes).HasColumnName("WotimoMiMinutes").IsOptional();
            Property(x => x.WotimoMiNetHours).HasColumnName("WotimoMiNetHours").IsOptional();
            Property(x => x.WotimoMiComment).HasColumnName("WotimoMiComment").IsOptional();
            Property(x => x.WotimoDoFrom).HasColumnName("WotimoDoFrom").IsOptional();
            Property(x => x.WotimoDoTo).HasColumnName("WotimoDoTo").IsOptional();
            Property(x => x.WotimoDoBreakTime).HasColumnName("WotimoDoBreakTime").IsOptional().HasMaxLength(5);
            Property(x => x.WotimoDoPaidBreak).HasColumnName("WotimoDoPaidBreak").IsOptional();
            Property(x => x.WotimoDoMinutes).HasColumnName("WotimoDoMinutes").IsOptional();
            Property(x => x.WotimoDoNetHours).HasColumnName("WotimoDoNetHours").IsOptional();
            Property(x => x.WotimoDoComment).HasColumnName("WotimoDoComment").IsOptional();
            Property(x => x.WotimoFrFrom).HasColumnName("WotimoFrFrom").IsOptional();
            Property(x => x.WotimoFrTo).HasColumnName("WotimoFrTo").IsOptional();
            Property(x => x.WotimoFrBreakTime).HasColumnName("WotimoFrBreakTime").IsOptional().HasMaxLength(5);
            Property(x => x.WotimoFrPaidBreak).HasColumnName("WotimoFrPaidBreak").IsOptional();
            Property(x => x.WotimoFrMinutes).HasColumnName("WotimoFrMinutes").IsOptional();
            Property(x => x.WotimoFrNetHours).HasColumnName("WotimoFrNetHours").IsOptional();
            Property(x => x.WotimoFrComment).HasColumnName("WotimoFrComment").IsOptional();
        }
    }    // WptWebAccessSync
    /// <summary>
    /// Maps WptWebAccessSync, a table keyed by RecordId alone.
    /// </summary>
    internal class WptWebAccessSyncMapping : EntityTypeConfiguration<WptWebAccessSync>
    {
        public WptWebAccessSyncMapping()
            : this("dbo")
        {
        }

        public WptWebAccessSyncMapping(string schema)
        {
            ToTable(schema + ".WptWebAccessSync");
            HasKey(x => new { x.RecordId });

            Property(x => x.RecordId).HasColumnName("RecordID").IsRequired();
            // WasDbNameNew allows up to 100 characters; the other three strings allow 50.
            Property(x => x.WasDbNameNew).HasColumnName("WasDbNameNew").IsOptional().HasMaxLength(100);
            Property(x => x.WasKZ).HasColumnName("WasKZ").IsOptional().HasMaxLength(50);
            Property(x => x.WasPW).HasColumnName("WasPW").IsOptional().HasMaxLength(50);
            Property(x => x.WasRessName).HasColumnName("WasRessName").IsOptional().HasMaxLength(50);
            // Both lock flags accept null, so readers must handle a missing value as well as true
            // and false.
            Property(x => x.WasDbLocked).HasColumnName("WasDbLocked").IsOptional();
            Property(x => x.WasDbStopAll).HasColumnName("WasDbStopAll").IsOptional();
        }
    }
}
