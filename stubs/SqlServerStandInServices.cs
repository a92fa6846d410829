// SQL Server stand-in: Entity Framework builds its model with SQL Server's own manifest; the SQL text
// comes from System.Data.SQLite.EF6's generator (managed code only) and runs on Microsoft.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Data.SQLite.EF6;
using System.IO;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class SqlServerStandInServices : DbProviderServices
    {
        public static readonly SqlServerStandInServices Instance = new SqlServerStandInServices();

        private readonly Lazy<DbProviderServices> _sqliteServices = new Lazy<DbProviderServices>(
            () => (DbProviderServices)((IServiceProvider)SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices)));

        private readonly Lazy<DbProviderManifest> _sqliteManifest;

        private SqlServerStandInServices()
        {
            _sqliteManifest = new Lazy<DbProviderManifest>(() => _sqliteServices.Value.GetProviderManifest("ISO8601"));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // A fixed token here; SQL Server's provider services instead derive it from the
            // version of the connected server.
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest("2008");
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new StandInCommandDefinition(GenerateCommand(commandTree));
        }

        /// <summary>
        /// The command that System.Data.SQLite's generator writes for the tree: its text and its
        /// parameters, whose values are still to be set.
        /// </summary>
        internal DbCommand GenerateCommand(DbCommandTree commandTree)
        {
            return _sqliteServices.Value.CreateCommandDefinition(_sqliteManifest.Value, commandTree).CreateCommand();
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, System.Data.Entity.Core.Metadata.Edm.StoreItemCollection storeItemCollection)
        {
            // Existence here means the SQLite data source file exists, whereas SQL Server's
            // provider services ask the server whether the database is there.
            return File.Exists(new SqliteConnectionStringBuilder(connection.ConnectionString).DataSource);
        }

        private class StandInCommandDefinition : DbCommandDefinition
        {
            private readonly DbCommand _prototype;

            public StandInCommandDefinition(DbCommand prototype)
            {
                _prototype = prototype;
            }

            public override DbCommand CreateCommand()
            {
                var command = new StandInCommand { CommandText = _prototype.CommandText };
                foreach (DbParameter parameter in _prototype.Parameters)
                {
                    // Size is not copied: Microsoft.Data.Sqlite would cut strings to it.
                    command.Parameters.Add(new SqliteParameter
                                           {
                                               ParameterName = parameter.ParameterName,
                                               DbType = parameter.DbType,
                                               Direction = parameter.Direction,
                                               Value = parameter.Value
                                           });
                }

                return command;
            }
        }

        private class StandInCommand : SqliteCommand
        {
            public override SqliteDataReader ExecuteReader(CommandBehavior behavior)
            {
                // Guids are bound as lowercase text, the form the generator writes Guid constants in.
                foreach (SqliteParameter parameter in Parameters)
                {
                    if (parameter.Value is Guid guid)
                    {
                        parameter.DbType = DbType.String;
                        parameter.Value = guid.ToString();
                    }
                }

                return base.ExecuteReader(behavior);
            }
        }
    }
}
