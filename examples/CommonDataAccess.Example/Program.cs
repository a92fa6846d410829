// Plays the calling program: runs every job of the component on a SQLite file through the SQL Server stand-in.
// Usage: <database file> <from yyyy-MM-dd> <to yyyy-MM-dd> [<user> <link type> <link id> <company id> <work date>]
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using SqlServerStandIn;
using SYRATO.Jps2Access.Contracts.DataContracts;
using SYRATO.Jps2Access.Contracts.SharedContracts;

DbConfiguration.SetConfiguration(new SqlServerStandInConfiguration());

// args[0] is both the SQLite file to check and the Data Source of the connection string. The two
// dates are parsed before anything touches the database, so a malformed date stops the program
// with nothing printed.
var connectionString = "Data Source=" + args[0];
var from = Date(args[1]);
var to = Date(args[2]);
// A fresh database is created only when the file does not exist yet. An existing file is used as
// it is and only migrated below.
if (!File.Exists(args[0]))
{
    SqlServerStandInConfiguration.CreateVxsDatabase(connectionString);
}

var access = new SYRATO.Jps2Access.Components.CommonDataAccess.CommonDataAccess();
// The flag is printed before and after MigrateVcsDatabase, so the second line shows whether the
// migration cleared it. With an up-to-date file, both lines print the same value.
Console.WriteLine("DatabaseMigrationRequired: " + access.DatabaseMigrationRequired(connectionString));
access.MigrateVcsDatabase(connectionString);
Console.WriteLine("DatabaseMigrationRequired: " + access.DatabaseMigrationRequired(connectionString));

// The list starts empty and is only replaced inside the job-group job. If that job throws, Print
// swallows the error and the per-group loop below runs zero times.
var jobgroups = new List<Jobgroup>();
Print("Companies", () => access.GetActiveCompanies(connectionString).Select(x => $"{x.CompanyId} {x.Description}"));
// The assignment inside the lambda is what fills jobgroups. Because Print calls ToList at once, it
// has run before the loop on the next lines starts.
Print("Job groups", () => (jobgroups = access.GetActiveJobgroups(connectionString).ToList()).Select(x => $"{x.CompanyId}/{x.JobgroupId} {x.Description}"));
Print("Active resources", () => access.GetActiveRessources(connectionString).Select(Ressource));
foreach (var jobgroup in jobgroups)
{
    Print($"Resources of job group {jobgroup.CompanyId}/{jobgroup.JobgroupId}", () => access.GetJobgroupRessources(connectionString, jobgroup).Select(Ressource));
}

// Flattens every model into one line per week, and each day into its DayOfWeek followed by
// comma-separated spans. For example, From at 08:00 with To of four hours prints "08:00+04:00:00",
// the default TimeSpan format.
Print("Working-time models", () => access.GetWorkingTimeModels(connectionString)
                                         .SelectMany(m => m.WeeksOfWorkingTimeModel.Select(w => $"{m.CompanyId}/{m.WorkingTimeModelId} week {w.Week}:" + string.Concat(w.DailyWorkingTimes.Select(d => $" {d.DayOfWeek} " + string.Join(",", d.WorkingTimes.Select(t => $"{t.From:HH:mm}+{t.To}")))))));
Print("Missing times", () => access.GetMissingTimes(connectionString, from, to).Select(x => $"{x.CompanyId}/{x.RessourceId} {x.From:yyyy-MM-dd HH:mm}+{x.To} whole day {x.WholeDay} {x.MissingTimeType}"));
Print("Planned work times", () => access.GetPlannedWorkTimes(connectionString, from, to).Select(WorkingTime));
Print("Differing working times", () => access.GetDifferingWorkingTimes(connectionString, from, to).Select(WorkingTime));

// The web-access sync part runs only with all eight arguments. Arguments four to eight are user,
// link type, link id, company id and work date.
if (args.Length >= 8)
{
    // Enum.Parse accepts a LinkType name or its number and throws on anything else. These calls
    // are outside Print, so a bad argument here ends the program.
    var linkType = Enum.Parse<LinkType>(args[4]);
    var sync = new WebAccessSync { Username = args[3], LinkType = linkType, LinkId = int.Parse(args[5]), CompanyId = int.Parse(args[6]), WorkDate = Date(args[7]) };
    access.UpdateWebAccessSync(connectionString, new List<WebAccessSync> { sync });
    // Reads the id back from the same object that was passed in the list, so it shows whatever
    // UpdateWebAccessSync left in it. If nothing was written, it shows Guid.Empty.
    Console.WriteLine("UpdateWebAccessSync: id " + sync.WebAccesSyncId);
    // Queries the sync rows back by the same user and link type, within the from..to range given
    // on the command line.
    Print("Web access sync", () => access.GetWebAccessSync(new GetWebAccessSyncParams { ConnectionString = connectionString, Username = args[3], LinkType = linkType, DateFrom = from, DateTo = to })
                                         .Select(x => $"{x.WebAccesSyncId} {x.CompanyId} {x.LinkType} {x.LinkId} {x.Username} {x.WorkDate:yyyy-MM-dd}"));
}

// Only the exact yyyy-MM-dd shape is accepted, independent of the machine's culture. Any other
// text throws FormatException.
static DateTime Date(string text) => DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);

static string Ressource(WorkRessourceLink x) => $"{x.CompanyId}/{x.RessourceId} group {x.RessourceGroupId} model {x.WorkingTimeModelId} {x.AvailableSince:yyyy-MM-dd}..{x.AvailableUntil:yyyy-MM-dd}";

static string WorkingTime(WorkingTimeLink x) => $"{x.CompanyId}/{x.RessourceId} {x.From:yyyy-MM-dd HH:mm}+{x.To}";

// Runs one job and prints its title, then each result line indented. ToList pulls the whole
// deferred query inside the try, so a failing job prints only its title and one error line, never
// partial results, and the program goes on with the next job.
static void Print(string title, Func<IEnumerable<string>> job)
{
    Console.WriteLine(title + ":");
    try
    {
        foreach (var line in job().ToList())
        {
            Console.WriteLine("  " + line);
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("  error: " + e.Message);
    }
}
