/*
 * Checks how CommonDataAccess migrates a fresh SQLite VXS file, built anew for each test by
 * TestDatabase, and how DatabaseMigrationRequired reads the __MigrationHistory table that the
 * migrations fill. Query runs raw SQL on the same file with one optional @p parameter and returns
 * the first column as strings. The last test builds a model in its own schema and queries the
 * migrated tables through it.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Microsoft.Data.Sqlite;
using SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase;
using Xunit;

namespace CommonDataAccess.Tests
{
    public class MigrationTests
    {
        private readonly TestDatabase _db = new TestDatabase();

        private List<string> Query(string sql, string parameter = null)
        {
            using (var connection = new SqliteConnection(_db.ConnectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                command.Parameters.AddWithValue("@p", (object)parameter ?? System.DBNull.Value);
                var result = new List<string>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(reader.GetString(0));
                    }
                }

                return result;
            }
        }

        [Fact]
        public void MigrateVcsDatabase_AppliesMigrationsOnceAndEndsRequirement()
        {
            Assert.True(_db.Access.DatabaseMigrationRequired(_db.ConnectionString));

            _db.Access.MigrateVcsDatabase(_db.ConnectionString);
            // The second call must add no history row, so the count below still is three.
            _db.Access.MigrateVcsDatabase(_db.ConnectionString);

            Assert.False(_db.Access.DatabaseMigrationRequired(_db.ConnectionString));
            var migrations = Query("SELECT MigrationId FROM __MigrationHistory ORDER BY MigrationId");
            Assert.Equal(3, migrations.Count);
            Assert.EndsWith("_Initial", migrations[0]);
            Assert.EndsWith("_WptWebAccessSync", migrations[1]);
            Assert.Equal(new[] { "WebAccesSyncId", "CompanyID", "LinkType", "LinkID", "Username", "WorkDate" },
                         Query("SELECT name FROM pragma_table_info(@p)", "WPTWebAccessSyn"));
        }

        [Fact]
        public void DatabaseMigrationRequired_TrueForAnOlderModel()
        {
            _db.Access.MigrateVcsDatabase(_db.ConnectionString);
            // In LIKE, _ matches any one character, so this removes every MigrationId ending in
            // AutomaticMigration and the history no longer covers the model.
            Query("DELETE FROM __MigrationHistory WHERE MigrationId LIKE @p", "%_AutomaticMigration");

            Assert.True(_db.Access.DatabaseMigrationRequired(_db.ConnectionString));
        }

        [Fact]
        public void FirstJobOnANewDatabase_MigratesItThroughTheInitializer()
        {
            // No migration call here: the read alone must bring the new file up to date.
            Assert.Empty(_db.Access.GetActiveCompanies(_db.ConnectionString));

            Assert.False(_db.Access.DatabaseMigrationRequired(_db.ConnectionString));
        }

        [Fact]
        public void VxsContext_MapsTheElevenSetsInACallerChosenSchema()
        {
            var model = VxsContext.CreateModel(new DbModelBuilder(), "vxs").Build(new DbProviderInfo("System.Data.SqlClient", "2008"));

            Assert.Equal(11, model.StoreModel.Container.EntitySets.Count(x => x.Schema == "vxs"));
            Assert.Equal(11, model.StoreModel.Container.EntitySets.Count);
            // Queries through the vxs-schema model then run against the tables MigrateVcsDatabase
            // created.
            _db.Access.MigrateVcsDatabase(_db.ConnectionString);
            using (var context = new VxsContext(_db.ConnectionString, model.Compile()))
            {
                Assert.Empty(context.QCompanies.ToList());
                Assert.Empty(context.WptWebAccessSyncs.ToList());
            }
        }
    }
}
