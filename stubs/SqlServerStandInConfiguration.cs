// SQL Server stand-in: no SQL Server can be had on these machines, so this configuration serves the
// provider name "System.Data.SqlClient" with SQLite (Microsoft.Data.Sqlite) instead.
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Set with DbConfiguration.SetConfiguration before the first Entity Framework call.
    /// </summary>
    public class SqlServerStandInConfiguration : DbConfiguration
    {
        public const string ProviderName = "System.Data.SqlClient";

        public SqlServerStandInConfiguration()
        {
            SetProviderFactory(ProviderName, SqliteFactory.Instance);
            SetProviderServices(ProviderName, SqlServerStandInServices.Instance);
            SetMigrationSqlGenerator(ProviderName, () => new SqliteMigrationSqlGenerator());
            SetDefaultConnectionFactory(new SqliteConnectionFactory());
        }

        /// <summary>
        /// Gives the database that the connection string names the VXS tables of VxsDatabase.sql.
        /// </summary>
        public static void CreateVxsDatabase(string connectionString)
        {
            using (var connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VxsDatabase.sql"));
                command.ExecuteNonQuery();
            }
        }

        private class SqliteConnectionFactory : IDbConnectionFactory
        {
            public DbConnection CreateConnection(string nameOrConnectionString)
            {
                return new SqliteConnection(nameOrConnectionString);
            }
        }
    }
}
