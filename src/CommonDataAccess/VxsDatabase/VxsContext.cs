/*
 * Defines the Entity Framework context for the Vxs database, exposing one set per mapped table.
 * Its static constructor registers VcsContextInitializer, so the first use of any instance may run
 * migrations. By default OnModelCreating builds the model with every mapping in the dbo schema.
 * CreateModel lets a caller prepare the same mappings for another schema and hand the compiled
 * result to the constructor that takes a DbCompiledModel.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;

namespace SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase
{
    public class VxsContext : DbContext
    {
        /// <summary>
        /// Runs once per application domain before the first instance is created, so every
        /// VxsContext, whichever constructor it used, uses VcsContextInitializer instead of the
        /// default initializer.
        /// </summary>
        static VxsContext()
        {
            Database.SetInitializer<VxsContext>(new VcsContextInitializer());
        }

        /// <summary>
        /// "Name=VxsContext" requires a connection string of that name in the application
        /// configuration; Entity Framework throws if none is found.
        /// </summary>
        public VxsContext()
            : base("Name=VxsContext")
        {
        }

        public VxsContext(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// With a precompiled model Entity Framework uses it as given and skips OnModelCreating. A
        /// builder from CreateModel, once built and compiled, fits here.
        /// </summary>
        public VxsContext(string connectionString, System.Data.Entity.Infrastructure.DbCompiledModel model)
            : base(connectionString, model)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            modelBuilder.Configurations.Add(new QCompanyMapping());
            modelBuilder.Configurations.Add(new WptJobGroupMapping());
            modelBuilder.Configurations.Add(new WptJobGrpToRessMapping());
            modelBuilder.Configurations.Add(new WptJobToRessGrpMapping());
            modelBuilder.Configurations.Add(new WptMissingTimeMapping());
            modelBuilder.Configurations.Add(new WptRessAndJobMapping());
            modelBuilder.Configurations.Add(new WptRessourceMapping());
            modelBuilder.Configurations.Add(new WptWorkingTimeMapping());
            modelBuilder.Configurations.Add(new WptWorkingTimeModelMapping());
            modelBuilder.Configurations.Add(new WptWoTiMoWeekMapping());
            modelBuilder.Configurations.Add(new WptWebAccessSyncMapping());

        }

        /// <summary>
        /// Adds the same eleven configurations, in the same order as OnModelCreating, but for the
        /// given schema. It returns the same builder without building or compiling it.
        /// </summary>
        public static DbModelBuilder CreateModel(DbModelBuilder modelBuilder, string schema)
        {
            modelBuilder.Configurations.Add(new QCompanyMapping(schema));
            modelBuilder.Configurations.Add(new WptJobGroupMapping(schema));
            modelBuilder.Configurations.Add(new WptJobGrpToRessMapping(schema));
            modelBuilder.Configurations.Add(new WptJobToRessGrpMapping(schema));
            modelBuilder.Configurations.Add(new WptMissingTimeMapping(schema));
            modelBuilder.Configurations.Add(new WptRessAndJobMapping(schema));
            modelBuilder.Configurations.Add(new WptRessourceMapping(schema));
            modelBuilder.Configurations.Add(new WptWorkingTimeMapping(schema));
            modelBuilder.Configurations.Add(new WptWorkingTimeModelMapping(schema));
            modelBuilder.Configurations.Add(new WptWoTiMoWeekMapping(schema));
            modelBuilder.Configurations.Add(new WptWebAccessSyncMapping(schema));
            return modelBuilder;
        }

        public IDbSet<QCompany> QCompanies { get; set; } // Q_Company
        public IDbSet<WptJobGroup> WptJobGroups { get; set; } // WptJobGroup
        public IDbSet<WptJobGrpToRess> WptJobGrpToResses { get; set; } // WptJobGrpToRess
        public IDbSet<WptJobToRessGrp> WptJobToRessGrps { get; set; } // WptJobToRessGrp
        public IDbSet<WptMissingTime> WptMissingTimes { get; set; } // WptMissingTime
        public IDbSet<WptRessAndJob> WptRessAndJobs { get; set; } // WptRessAndJob
        public IDbSet<WptRessource> WptRessources { get; set; } // WptRessource
        public IDbSet<WptWorkingTime> WptWorkingTimes { get; set; } // WptWorkingTime
        public IDbSet<WptWorkingTimeModel> WptWorkingTimeModels { get; set; } // WptWorkingTimeModel
        public IDbSet<WptWoTiMoWeek> WptWoTiMoWeeks { get; set; } // WptWoTiMoWeek
        public IDbSet<WptWebAccessSync> WptWebAccessSyncs { get; set; } // WptWebAccessSync
    }
}
