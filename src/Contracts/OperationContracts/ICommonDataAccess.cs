/*
 * Operations the component offers to its caller. Each read method takes the connection string per
 * call, so no connection state is held between calls. The three range methods take a date pair.
 * GetWebAccessSync gets its arguments bundled in one object, and UpdateWebAccessSync takes a list.
 * The example checks DatabaseMigrationRequired before and after MigrateVcsDatabase.
 */
using System;
using System.Collections.Generic;
using SYRATO.Jps2Access.Contracts.DataContracts;

namespace SYRATO.Jps2Access.Contracts.OperationContracts
{
    public interface ICommonDataAccess
    {
        IEnumerable<Company> GetActiveCompanies(string connectionString);

        IEnumerable<Jobgroup> GetActiveJobgroups(string connectionString);

        /// <summary>
        /// Missing, differing and planned times all take the same dateFrom/dateTo pair.
        /// </summary>
        IEnumerable<MissingTimeLink> GetMissingTimes(string connectionString, DateTime dateFrom, DateTime dateTo);

        IEnumerable<WorkRessourceLink> GetActiveRessources(string connectionString);

        IEnumerable<WorkingTimeModelLink> GetWorkingTimeModels(string connectionString);

        IEnumerable<WorkingTimeLink> GetDifferingWorkingTimes(string connectionString, DateTime dateFrom, DateTime dateTo);

        IEnumerable<WorkingTimeLink> GetPlannedWorkTimes(string connectionString, DateTime dateFrom, DateTime dateTo);

        /// <summary>
        /// Takes the whole Jobgroup object rather than its two ids.
        /// </summary>
        IEnumerable<WorkRessourceLink> GetJobgroupRessources(string connectionString, Jobgroup jobgroup);

        /// <summary>
        /// The connection string travels inside the parameter object here, unlike every other
        /// method.
        /// </summary>
        IEnumerable<WebAccessSync> GetWebAccessSync(GetWebAccessSyncParams getWebAccessSyncParams);

        /// <summary>
        /// Returns nothing. The example reads the ids from the passed objects afterwards.
        /// </summary>
        void UpdateWebAccessSync(string connectionString, List<WebAccessSync> webAccessSyncs);

        /// <summary>
        /// The two migration methods name their parameter vcsSqlConnectionString, but the example
        /// passes the same connection string it gives every other method.
        /// </summary>
        bool DatabaseMigrationRequired(string vcsSqlConnectionString);

        void MigrateVcsDatabase(string vcsSqlConnectionString);
    }
}
