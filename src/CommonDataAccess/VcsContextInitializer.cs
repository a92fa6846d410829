/*
 * Brings the database up to date when the context is first used. If the stored model metadata is
 * missing or differs from the current model, the Migrations configuration runs against the
 * context's own connection; otherwise nothing changes.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity;
using SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase;
using SYRATO.Jps2Access.Components.CommonDataAccess.Migrations;
using System;
using System.Data.Entity.Infrastructure;

namespace SYRATO.Jps2Access.Components.CommonDataAccess
{
    public class VcsContextInitializer : IDatabaseInitializer<VxsContext>
    {
        public void InitializeDatabase(VxsContext context)
        {
            bool shouldRunMigrator;
            try
            {
                shouldRunMigrator = !context.Database.CompatibleWithModel(throwIfNoMetadata: true);
            }
            catch (NotSupportedException)
            {
                // database was not created by EF code first, need to run migrator to add Migration History Table
                // to this existing database
                shouldRunMigrator = true;
            }

            if (!shouldRunMigrator)
            {
                return;
            }

            // The migrator is pointed at the context's connection string, so it updates the same
            // database the context opened. Update with no argument applies all pending migrations.
            var migrator = new DbMigrator(new Configuration()
            {
                TargetDatabase =
                    new DbConnectionInfo(context.Database.Connection.ConnectionString, "System.Data.SqlClient")
            });

            migrator.Update();
        }
    }
}
