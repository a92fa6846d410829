using System;
using System.Data.Entity;
using System.IO;
using System.Runtime.CompilerServices;
using SqlServerStandIn;
using SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase;

namespace CommonDataAccess.Tests
{
    /// <summary>
    /// A new SQLite file holding the VXS tables, for one test.
    /// </summary>
    public class TestDatabase
    {
        [ModuleInitializer]
        internal static void UseStandIn()
        {
            DbConfiguration.SetConfiguration(new SqlServerStandInConfiguration());
        }

        public TestDatabase()
        {
            ConnectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), "vxs-" + Guid.NewGuid() + ".db");
            SqlServerStandInConfiguration.CreateVxsDatabase(ConnectionString);
        }

        public string ConnectionString { get; }

        public SYRATO.Jps2Access.Components.CommonDataAccess.CommonDataAccess Access { get; } = new SYRATO.Jps2Access.Components.CommonDataAccess.CommonDataAccess();

        /// <summary>
        /// Adds the rows through a VxsContext, which migrates the file on its first use.
        /// </summary>
        public void Add(params object[] rows)
        {
            using (var context = new VxsContext(ConnectionString))
            {
                foreach (var row in rows)
                {
                    context.Set(row.GetType()).Add(row);
                }

                context.SaveChanges();
            }
        }
    }
}
