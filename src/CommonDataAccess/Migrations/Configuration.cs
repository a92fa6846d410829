/*
 * Configures Entity Framework migrations for VxsContext: schema changes apply automatically and no
 * seed data is added.
 */
using System.Data.Entity;
using System.Data.Entity.Migrations;
using SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase;

namespace SYRATO.Jps2Access.Components.CommonDataAccess.Migrations
{
    internal sealed class Configuration : DbMigrationsConfiguration<VxsContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = true;
            // Lets automatic migrations drop columns or tables, losing the data they held.
            AutomaticMigrationDataLossAllowed = true;
        }

        protected override void Seed(VxsContext context)
        {
        }
    }
}
