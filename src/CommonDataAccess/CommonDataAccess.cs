/*
 * Reads companies, job groups, resources, working-time models, missing times and planned or
 * differing working times from the database behind VxsContext, and reads and writes the
 * WptWebAccessSync rows that track web-access synchronisation per user. Each public method takes a
 * connection string, opens its own context in a using block and materializes its results before
 * the context is disposed. Working-time models are built by splitting the week rows into per-day
 * time ranges through ExtractWeekDayWorkingTimes and ConvertDatabaseValueToWorkingTimes. The sync
 * rows are mapped to and from the contract type by an AutoMapper configuration set up once in the
 * static constructor. Two methods check whether the schema needs migrating and apply pending
 * migrations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using Common.Logging;
using JetBrains.Annotations;
using SYRATO.CommonExtensions;
using SYRATO.Jps2Access.Components.CommonDataAccess.Migrations;
using SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase;
using SYRATO.Jps2Access.Contracts.DataContracts;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;
using SYRATO.Jps2Access.Contracts.OperationContracts;
using SYRATO.Jps2Access.Contracts.SharedContracts;

namespace SYRATO.Jps2Access.Components.CommonDataAccess
{
    /// <summary>
    /// Holds no per-call state apart from the lazily created logger, so one instance can serve many
    /// calls; every query runs against a fresh VxsContext.
    /// </summary>
    public class CommonDataAccess : ICommonDataAccess
    {
        /// <summary>
        /// Runs once before the class is first used, so both map directions exist before
        /// GetWebAccessSync and the update methods call Mapper.Map in either direction.
        /// </summary>
        static CommonDataAccess()
        {
            Mapper.Initialize(cfg =>
                              {
                                  cfg.CreateMap<WptWebAccessSync, WebAccessSync>();
                                  cfg.CreateMap<WebAccessSync, WptWebAccessSync>();
                              });
        }

        /// <summary>
        /// Created on first use of Logger and then reused, so building the class never touches the
        /// logging setup.
        /// </summary>
        private ILog _logger;
        private ILog Logger
        {
            get { return _logger ?? (_logger = LogManager.GetLogger<CommonDataAccess>()); }
        }

        /// <summary>
        /// Rows with AnspDied false count as active; ToList runs the query before the using block
        /// disposes the context, so the caller never enumerates a query against a closed context.
        /// </summary>
        public IEnumerable<Company> GetActiveCompanies(string connectionString)
        {
            if (connectionString == null) throw new ArgumentNullException("connectionString");

            using (var context = new VxsContext(connectionString))
            {
                return context.QCompanies
                              .Where(x => x.AnspDied == false)
                              .Select(x => new Company
                              {
                                     CompanyId = x.CompCompId,
                                     Description = x.CompDescription1
                              })
                              .ToList();
            }
        }

        /// <summary>
        /// Unlike most methods here, this one also rejects an empty or whitespace connection
        /// string; a job group counts as active when WjGrWebAccessActive is set.
        /// </summary>
        public IEnumerable<Jobgroup> GetActiveJobgroups(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString)) throw new ArgumentException("Der ConnectionString ist null oder leer.", "connectionString");

            using (var context = new VxsContext(connectionString))
            {
                return context.WptJobGroups.Where(x => x.WjGrWebAccessActive)
                              .Select(x => new Jobgroup
                                           {
                                               CompanyId = x.WjGrCompanyId,
                                               JobgroupId = x.WjGrGroupId,
                                               Description = x.WjGrDescription
                                           })
                              .ToList();
            }
        }

        /// <summary>
        /// Returns each missing-time row whose day falls in the window as a start time plus a
        /// duration, classified by its type value.
        /// </summary>
        public IEnumerable<MissingTimeLink> GetMissingTimes(string connectionString, DateTime dateFrom, DateTime dateTo)
        {
            if (connectionString == null) throw new ArgumentNullException("connectionString");

            // The upper bound is exclusive, so adding one day makes dateTo's own day count when
            // dateTo is at midnight; dateFrom and dateTo are not truncated, so a time part on
            // either shifts the window by that much.
            var dateToPlusOne = dateTo.AddDays(1);

            using (var context = new VxsContext(connectionString))
            {
                // Only the needed columns are fetched and the Date/Ticks arithmetic runs in memory
                // after ToList, keeping it out of the SQL query. From is the row's day plus the
                // time of day of WMiTFrom: day D and WMiTFrom 08:30 on any date give D 08:30, and
                // a null WMiTFrom gives D at midnight. To is a duration, WMiTTo minus WMiTFrom, so
                // 08:30 to 12:00 gives 3:30; it includes any date difference between the two, is
                // zero if either is null and is not checked for being negative. Type -228 maps to
                // DoctorAppointment, every other value to Vacation.
                return context.WptMissingTimes.Where(x => x.WMiTDay != null && x.WMiTDay >= dateFrom && x.WMiTDay < dateToPlusOne)
                              .Select(x => new
                                            {
                                                x.WMiTCompanyId,
                                                x.WMiTRessourceId,
                                                x.WMiTFrom,
                                                x.WMiTDay,
                                                x.WMiTTo,
                                                x.WMiTWholeDay,
                                                x.WMiTType
                                            })
                              .ToList()
                              .Select(x => new MissingTimeLink
                                           {
                                               CompanyId = x.WMiTCompanyId,
                                               RessourceId = x.WMiTRessourceId,
                                               From = x.WMiTFrom == null
                                                          ? x.WMiTDay.Value.Date
                                                          : x.WMiTDay.Value.Date.AddTicks(x.WMiTFrom.Value.Ticks - x.WMiTFrom.Value.Date.Ticks),
                                               To = (x.WMiTFrom != null && x.WMiTTo != null)
                                                        ? x.WMiTTo.Value.Subtract(x.WMiTFrom.Value)
                                                        : TimeSpan.Zero,
                                               WholeDay = x.WMiTWholeDay,
                                               MissingTimeType = x.WMiTType == -228 ? MissingTimeType.DoctorAppointment : MissingTimeType.Vacation
                                           })
                              .ToList();
            }
        }

        /// <summary>
        /// Collects the resources reachable from any web-access-active job group, either linked one
        /// by one or through their resource group, and keeps only those that have a working-time
        /// model.
        /// </summary>
        public IEnumerable<WorkRessourceLink> GetActiveRessources(string connectionString)
        {
            if (connectionString == null) throw new ArgumentNullException("connectionString");

            // All queries below are only composed here; they run once, inside AddRange, while the
            // context is still open.
            var result = new List<WorkRessourceLink>();

            using (var context = new VxsContext(connectionString))
            {
                // The same IQueryable is used for both link kinds, so each join repeats this
                // filter in SQL.
                var aktiveJobgroups = context.WptJobGroups.Where(x => x.WjGrWebAccessActive);
                // An active resource has an id above zero and is neither disabled nor disabled for
                // web access.
                var aktiveRessources = context.WptRessources.Where(x => x.WResRessourceId > 0)
                                              .Where(x => x.WResDisabled == false)
                                              .Where(x => x.WResWebAccessDisabled == false);

                // Direct links: each active job group is joined on company and group id to its
                // resource assignments.
                var jobGroupToResses = from jobGroup in aktiveJobgroups
                                       join jobGroupToRes in context.WptJobGrpToResses on new { comp = jobGroup.WjGrCompanyId, gr = jobGroup.WjGrGroupId }
                                                                                       equals
                                                                                       new { comp = jobGroupToRes.WjReCompanyId, gr = jobGroupToRes.WjReJGrGroupId }
                                                                                       select jobGroupToRes;

                // Joining on company and resource id turns each direct assignment into the
                // matching active resource; a missing available-from date becomes
                // DateTime.MinValue so the field is never null.
                var ressourcesFromDirectLinks = from r in jobGroupToResses
                                                join workRessource in aktiveRessources on new { comp = r.WjReCompanyId, re = r.WjReRessourceId }
                                                                                      equals
                                                                                      new { comp = workRessource.WResCompanyId, re = workRessource.WResRessourceId }
                                                select new WorkRessourceLink
                                                       {
                                                           // A resource with no available-from date is
                                                           // available since DateTime.MinValue.
                                                           AvailableSince = workRessource.WResAvailFrom ?? DateTime.MinValue,
                                                           AvailableUntil = workRessource.WResAvailTo,
                                                           CompanyId = workRessource.WResCompanyId,
                                                           RessourceId = workRessource.WResRessourceId,
                                                           RessourceGroupId = workRessource.WResRessorceGroup,
                                                           WorkingTimeModelId = workRessource.WResWorkingTimeModell
                                                       };


                // Indirect links: each active job group is joined on company and group id to the
                // resource groups assigned to it.
                var jobToRessGrps = from jobGroup in aktiveJobgroups
                                    join jobRessGroup in context.WptJobToRessGrps on new { comp = jobGroup.WjGrCompanyId, gr = jobGroup.WjGrGroupId }
                                                                                  equals
                                                                                  new { comp = jobRessGroup.WJtRCompanyId, gr = jobRessGroup.WJtRJobGrpId }
                                    select jobRessGroup;

                // Every active resource whose resource group matches an assigned group, within the
                // same company, is returned; one group link can yield many resources.
                var ressourcesFromIndirectLinks = from r in jobToRessGrps
                                                  join workRessource in aktiveRessources on new { comp = r.WJtRCompanyId, re = r.WJtRRessGrpId }
                                                                                        equals
                                                                                        new
                                                                                        {
                                                                                            comp = workRessource.WResCompanyId,
                                                                                            re = workRessource.WResRessorceGroup
                                                                                        }
                                                  select new WorkRessourceLink
                                                         {
                                                             // Both projections must set the same members in the
                                                             // same order, because LINQ to Entities only accepts
                                                             // a Union of two initializations of a type when they
                                                             // are structurally identical.
                                                             AvailableSince = workRessource.WResAvailFrom ?? DateTime.MinValue,
                                                             AvailableUntil = workRessource.WResAvailTo,
                                                             CompanyId = workRessource.WResCompanyId,
                                                             RessourceId = workRessource.WResRessourceId,
                                                             RessourceGroupId = workRessource.WResRessorceGroup,
                                                             WorkingTimeModelId = workRessource.WResWorkingTimeModell
                                                         };

                // Union runs as SQL UNION, so a resource reached directly and through its group,
                // or through several job groups, appears once because all projected columns are
                // equal; a model id of zero or less drops the resource.
                result.AddRange(ressourcesFromDirectLinks.Union(ressourcesFromIndirectLinks).Where(x => x.WorkingTimeModelId > 0));
            }

            return result;
        }

        /// <summary>
        /// Builds every working-time model in the database, one per company and model id, each with
        /// its weeks and seven days of time ranges.
        /// </summary>
        public IEnumerable<WorkingTimeModelLink> GetWorkingTimeModels(string connectionString)
        {
            if (connectionString == null) throw new ArgumentNullException("connectionString");

            var result = new List<WorkingTimeModelLink>();

            using (var context = new VxsContext(connectionString))
            {
                // The whole week table is loaded with ToList and grouped in memory. Stored weeks
                // are shifted to start at zero, so a stored week 1 becomes Week 0.
                // WeeksOfWorkingTimeModel and each DailyWorkingTimes are deferred Selects over the
                // grouped rows, so the day strings are parsed each time the caller enumerates
                // them, and a malformed string throws then rather than here.
                result.AddRange(context.WptWoTiMoWeeks
                                       .ToList()
                                       .GroupBy(item => new
                                                        {
                                                            item.WTmWCompanyId,
                                                            item.WTmWModellId
                                                        }, (key, keyValues) => new
                                                                               {
                                                                                   Key = key,
                                                                                   Weeks = keyValues
                                                                               })
                                       .Select(model => new WorkingTimeModelLink
                                                        {
                                                            CompanyId = model.Key.WTmWCompanyId,
                                                            WorkingTimeModelId = model.Key.WTmWModellId,
                                                            WeeksOfWorkingTimeModel = model.Weeks.Select(weekelement => new WeekOfWorkingTimeModel
                                                                                                                          {
                                                                                                                              Week = weekelement.WTmWWeek - 1,
                                                                                                                              DailyWorkingTimes = ExtractWeekDayWorkingTimes(weekelement)
                                                                                                                          })
                                                        }));
            }

            return result;
        }

        /// <summary>
        /// Turns one week row into seven day entries, one per weekday column; the result is built
        /// eagerly, but each day's WorkingTimes stays a deferred parse.
        /// </summary>
        [Pure]
        internal IEnumerable<DayOfWeekWorkingTimes> ExtractWeekDayWorkingTimes(WptWoTiMoWeek weekelement)
        {
            // A null row is rejected at once instead of failing on its first column.
            if (weekelement == null)
            {
                throw new ArgumentNullException("weekelement");
            }

            // The list runs Sunday to Saturday, the same order as the DayOfWeek enum values 0 to
            // 6, so an index into it matches the cast of a DayOfWeek.
            return new List<DayOfWeekWorkingTimes>()
                   {
                       new DayOfWeekWorkingTimes
                       {
                           DayOfWeek = DayOfWeek.Sunday,
                           WorkingTimes = ConvertDatabaseValueToWorkingTimes(weekelement.WTmWSu)
                       },
                       new DayOfWeekWorkingTimes
                       {
                           DayOfWeek = DayOfWeek.Monday,
                           WorkingTimes = ConvertDatabaseValueToWorkingTimes(weekelement.WTmWMo)
                       },
                       new DayOfWeekWorkingTimes
                       {
                           DayOfWeek = DayOfWeek.Tuesday,
                           WorkingTimes = ConvertDatabaseValueToWorkingTimes(weekelement.WTmWTu)
                       },
                       new DayOfWeekWorkingTimes
                       {
                           DayOfWeek = DayOfWeek.Wednesday,
                           WorkingTimes = ConvertDatabaseValueToWorkingTimes(weekelement.WTmWWe)
                       },
                       new DayOfWeekWorkingTimes
                       {
                           DayOfWeek = DayOfWeek.Thursday,
                           WorkingTimes = ConvertDatabaseValueToWorkingTimes(weekelement.WTmWTh)
                       },
                       new DayOfWeekWorkingTimes
                       {
                           DayOfWeek = DayOfWeek.Friday,
                           WorkingTimes = ConvertDatabaseValueToWorkingTimes(weekelement.WTmWFr)
                       },
                       new DayOfWeekWorkingTimes
                       {
                           DayOfWeek = DayOfWeek.Saturday,
                           WorkingTimes = ConvertDatabaseValueToWorkingTimes(weekelement.WTmWSa)
                       }
                   };
        }

        /// <summary>
        /// Parses a day column of the form start-end|start-end| where each number is minutes after
        /// midnight, into a From time on DateTime.MinValue and a To duration.
        /// </summary>
        [Pure]
        internal IEnumerable<WorkingTime> ConvertDatabaseValueToWorkingTimes(string workingTimeString)
        {
            // A null, empty or whitespace column means no working time that day and yields an
            // empty list rather than an error.
            if (string.IsNullOrWhiteSpace(workingTimeString))
            {
                return new List<WorkingTime>();
            }

            // The last character is always removed before splitting, so the value must end with
            // one trailing separator. Example: "480-720|780-1020|" becomes "480-720|780-1020",
            // giving the pairs 480-720 and 780-1020. The query is deferred, so FormatException
            // from int.Parse or an index error for a segment without '-' appears only when the
            // result is enumerated.
            return from x in workingTimeString.Substring(0, workingTimeString.Length - 1).Split('|') select x.Split('-') into k
                                                                                                          select new WorkingTime
                                                                                                                 {
                                                                                                                     // From carries the time of day on DateTime.MinValue:
                                                                                                                     // 480 gives 08:00. To is end minus start in minutes,
                                                                                                                     // which TimeSpan normalizes, so 480-720 gives 4
                                                                                                                     // hours and 780-1020 gives 13:00 with 4 hours.
                                                                                                                     From = DateTime.MinValue.AddMinutes(int.Parse(k[0])),
                                                                                                                     To =
                                                                                                                         new TimeSpan(
                                                                                                                             0,
                                                                                                                             int.Parse(k[1]) - int.Parse(k[0]),
                                                                                                                             0)
                                                                                                                 };
        }



        /// <summary>
        /// Returns the per-day working-time rows of each resource in the window as a start time
        /// plus a duration.
        /// </summary>
        public IEnumerable<WorkingTimeLink> GetDifferingWorkingTimes(string connectionString, DateTime dateFrom, DateTime dateTo)
        {
            if (connectionString == null) throw new ArgumentNullException("connectionString");

            // Only the date parts are compared, so both dates on the same day with any times pass.
            if (dateFrom.Date > dateTo.Date) throw new ArgumentException("Parameter muss mindestens das Datum des Parameters dateFrom sein (oder danach)!", "dateTo");

            var result = new List<WorkingTimeLink>();

            // Unlike GetMissingTimes and GetPlannedWorkTimes, both bounds are truncated to whole
            // days, so the times of dateFrom and dateTo are ignored.
            var dateFromToUse = dateFrom.Date;
            // The exclusive upper bound at midnight after dateTo makes all of dateTo's day count.
            var dateToToUse = dateTo.Date.AddDays(1);

            using (var context = new VxsContext(connectionString))
            {
                // Start and end are minutes after midnight of the row's day: day D with start 480
                // and end 990 gives From D 08:00 and To 8:30. The MinValue fallback cannot apply
                // because null days are filtered out above. The 4-argument TimeSpan takes days,
                // hours, minutes, seconds, so the difference lands in the minutes slot, and an end
                // before the start yields a negative duration.
                result.AddRange(context.WptWorkingTimes.Where(workingTime => workingTime.WWoTiDay != null)
                                                            .Where(workingTime => workingTime.WWoTiDay >= dateFromToUse)
                                                            .Where(workingTime => workingTime.WWoTiDay < dateToToUse)
                                                            .Select(x => new
                                                                         {
                                                                             x.WWoTiCompanyId,
                                                                             x.WWoTiResId,
                                                                             x.WWoTiDay,
                                                                             x.WWoTiStart,
                                                                             x.WWoTiEnd
                                                                         })
                                                            .ToList()
                                                            .Select(element => new WorkingTimeLink
                                                                               {
                                                                                   CompanyId = element.WWoTiCompanyId,
                                                                                   RessourceId = element.WWoTiResId,
                                                                                   From = (element.WWoTiDay ?? DateTime.MinValue).AddMinutes(element.WWoTiStart),
                                                                                   To =
                                                                                       new TimeSpan(0, 0,
                                                                                                    element.WWoTiEnd - element.WWoTiStart,
                                                                                                    0)
                                                                               }));
            }

            return result;
        }

        /// <summary>
        /// Returns each planned resource-and-job entry that lies completely inside the window as a
        /// start time plus a duration.
        /// </summary>
        public IEnumerable<WorkingTimeLink> GetPlannedWorkTimes(string connectionString, DateTime dateFrom, DateTime dateTo)
        {
            if (connectionString == null) throw new ArgumentNullException("connectionString");

            // The start bound is inclusive and the end bound exclusive one day after dateTo, with
            // neither date truncated; an entry counts only if both its start and its end lie in
            // that range.
            var dateToPlusOneDay = dateTo.AddDays(1);

            using (var context = new VxsContext(connectionString))
            {
                // Rows need a resource id above zero and a type below 100 other than 1 and 4. To
                // is End minus Start, so 07:00 to 15:30 gives 8:30; an end equal to or before the
                // start gives TimeSpan.Zero instead of a negative span. The null checks and the
                // MinValue fallback repeat the HasValue filters in memory.
                return context.WptRessAndJobs.Where(x => x.WRaJRessourceId > 0)
                              .Where(x => x.WRaJType != 1)
                              .Where(x => x.WRaJType != 4)
                              .Where(x => x.WRaJType < 100)
                              .Where(x => x.WRaJStart.HasValue)
                              .Where(x => x.WRaJStart.Value >= dateFrom)
                              .Where(x => x.WRaJEnd.HasValue)
                              .Where(x => x.WRaJEnd.Value < dateToPlusOneDay)
                              .Select(e => new
                                           {
                                               e.WRaJCompanyId,
                                               e.WRaJStart,
                                               e.WRaJRessourceId,
                                               e.WRaJEnd
                                           })
                              .ToList()
                              .Select(x =>
                                      new WorkingTimeLink
                                      {
                                          CompanyId = x.WRaJCompanyId,
                                          From = x.WRaJStart ?? DateTime.MinValue,
                                          RessourceId = x.WRaJRessourceId,
                                          To = (x.WRaJStart != null && x.WRaJEnd != null && x.WRaJStart < x.WRaJEnd)
                                                   ? x.WRaJEnd.Value.Subtract(x.WRaJStart.Value)
                                                   : TimeSpan.Zero
                                      })
                              .ToList();
            }
        }

        /// <summary>
        /// Resolves the active resources of one given job group through the same direct and group
        /// links as GetActiveRessources, without requiring the group to be web-access active.
        /// </summary>
        public IEnumerable<WorkRessourceLink> GetJobgroupRessources(string connectionString, Jobgroup jobgroup)
        {
            if (connectionString == null) throw new ArgumentNullException("connectionString");
            if (jobgroup == null) throw new ArgumentNullException("jobgroup");

            var result = new List<WorkRessourceLink>();

            using (var context = new VxsContext(connectionString))
            {
                var aktiveRessources = context.WptRessources.Where(x => x.WResRessourceId > 0)
                                              .Where(x => x.WResDisabled == false)
                                              .Where(x => x.WResWebAccessDisabled == false);

                // The job group's company and id are captured into the query as parameters, so the
                // group object is read once when the query runs.
                var jobGroupToResses = context.WptJobGrpToResses.Where(x => x.WjReCompanyId == jobgroup.CompanyId)
                                              .Where(x => x.WjReJGrGroupId == jobgroup.JobgroupId);

                // Resource-group assignments of the given job group, used for the indirect links
                // below.
                var jobToRessGrps = context.WptJobToRessGrps.Where(x => x.WJtRCompanyId == jobgroup.CompanyId)
                                           .Where(x => x.WJtRJobGrpId == jobgroup.JobgroupId);


                // The joins and projections match GetActiveRessources, so both methods build their
                // resource links the same way.
                var ressourcesFromDirectLinks = from r in jobGroupToResses
                                                join workRessource in aktiveRessources on new { comp = r.WjReCompanyId, re = r.WjReRessourceId }
                                                                                       equals
                                                                                       new { comp = workRessource.WResCompanyId, re = workRessource.WResRessourceId }
                                                select new WorkRessourceLink
                                                       {
                                                           AvailableSince = workRessource.WResAvailFrom ?? DateTime.MinValue,
                                                           AvailableUntil = workRessource.WResAvailTo,
                                                           CompanyId = workRessource.WResCompanyId,
                                                           RessourceId = workRessource.WResRessourceId,
                                                           RessourceGroupId = workRessource.WResRessorceGroup,
                                                           WorkingTimeModelId = workRessource.WResWorkingTimeModell
                                                       };


                // Both projections keep the same member order so that the Union below can be
                // translated.
                var ressourcesFromIndirectLinks = from r in jobToRessGrps
                                                  join workRessource in aktiveRessources on new { comp = r.WJtRCompanyId, re = r.WJtRRessGrpId }
                                                                                        equals
                                                                                        new
                                                                                        {
                                                                                            comp = workRessource.WResCompanyId,
                                                                                            re = workRessource.WResRessorceGroup
                                                                                        }
                                                  select new WorkRessourceLink
                                                         {
                                                             AvailableSince = workRessource.WResAvailFrom ?? DateTime.MinValue,
                                                             AvailableUntil = workRessource.WResAvailTo,
                                                             CompanyId = workRessource.WResCompanyId,
                                                             RessourceId = workRessource.WResRessourceId,
                                                             RessourceGroupId = workRessource.WResRessorceGroup,
                                                             WorkingTimeModelId = workRessource.WResWorkingTimeModell
                                                         };


                // Union removes duplicates in SQL; unlike GetActiveRessources, resources without a
                // working-time model (id zero or less) are kept.
                result.AddRange(ressourcesFromDirectLinks.Union(ressourcesFromIndirectLinks));
            }

            return result;
        }

        /// <summary>
        /// Reads one user's sync rows of one link type whose work date lies between DateFrom and
        /// DateTo, both inclusive.
        /// </summary>
        public IEnumerable<WebAccessSync> GetWebAccessSync([NotNull]GetWebAccessSyncParams getWebAccessSyncParams)
        {
            if (getWebAccessSyncParams == null) throw new ArgumentNullException("getWebAccessSyncParams");

            var resultWptSync = new List<WptWebAccessSync>();

            using (var context = new VxsContext(getWebAccessSyncParams.ConnectionString))
            {
                // The LinkType enum is cast to int because the table stores it as a number; ToList
                // loads the rows before the context is disposed.
                resultWptSync.AddRange(
                                       context.WptWebAccessSyncs.Where(x => x.Username == getWebAccessSyncParams.Username)
                                              .Where(x => x.LinkType == (int)getWebAccessSyncParams.LinkType)
                                              .Where(x => x.WorkDate >= getWebAccessSyncParams.DateFrom)
                                              .Where(x => x.WorkDate <= getWebAccessSyncParams.DateTo)
                                              .ToList());
            }

            // The mapping is deferred: each enumeration of the result maps the loaded rows again
            // into new WebAccessSync objects, without touching the database.
            return resultWptSync.Select(Mapper.Map<WptWebAccessSync, WebAccessSync>);
        }

        /// <summary>
        /// Upserts the given sync entries, grouped by user, matching existing rows on company, link
        /// type, link id, user name and work date.
        /// </summary>
        public void UpdateWebAccessSync(string connectionString, List<WebAccessSync> webAccessSyncs)
        {
            if(string.IsNullOrWhiteSpace(connectionString)) throw new ArgumentException("Der Connection-String ist nicht übergeben worden.", "connectionString");
            if (webAccessSyncs == null) throw new ArgumentNullException("webAccessSyncs");

            // An empty list produces no groups, so nothing is opened or saved.
            var entriesByUserName = webAccessSyncs.GroupBy(x => x.Username).ToList();
            
            foreach (var userNameWithEntries in entriesByUserName)
            {
                try
                {
                    // A new context per user keeps tracked entities from piling up across users,
                    // and a failure for one user is logged and leaves the others to proceed.
                    using (var vxsContext = new VxsContext(connectionString))
                    {
                        // With change detection off, Add and SaveChanges skip scanning all tracked
                        // entities, which keeps large batches fast; the changes are recorded
                        // explicitly through SetValues and Add.
                        vxsContext.Configuration.AutoDetectChangesEnabled = false;
                        // Data-annotation validation is skipped on SaveChanges, so values are
                        // written as mapped.
                        vxsContext.Configuration.ValidateOnSaveEnabled = false;

                        // A group is never empty, so Min and Max always have values; they bound a
                        // single query for this user's existing rows.
                        var entriesForUserName = userNameWithEntries.ToList();
                        var fromDate = entriesForUserName.Min(x => x.WorkDate);
                        var toDate = entriesForUserName.Max(x => x.WorkDate);
                        // This range covers all companies and link types of the user, so it can
                        // load more rows than will match; the join below narrows them to exact key
                        // matches.
                        var existingEntries = vxsContext.WptWebAccessSyncs.Where(x => x.Username == userNameWithEntries.Key)
                                                        .Where(x => x.WorkDate >= fromDate)
                                                        .Where(x => x.WorkDate <= toDate)
                                                        .ToList();

                        // Both key selectors build anonymous types with the same member names and
                        // types, which is why the enum LinkType is converted to int; otherwise no
                        // key would ever compare equal. The joined pairs are split by
                        // Fragment(1000), and each piece is written with its own SaveChanges.
                        foreach (var chunk in entriesForUserName.LeftJoin(existingEntries, x => new
                                                                                                {
                                                                                                    CompanyId = x.CompanyId,
                                                                                                    LinkType = Convert.ToInt32(x.LinkType),
                                                                                                    LinkId = x.LinkId,
                                                                                                    Username = x.Username,
                                                                                                    WorkDate = x.WorkDate
                                                                                                }, x => new
                                                                                                        {
                                                                                                            CompanyId = x.CompanyId,
                                                                                                            LinkType = x.LinkType,
                                                                                                            LinkId = x.LinkId,
                                                                                                            Username = x.Username,
                                                                                                            WorkDate = x.WorkDate
                                                                                                        }, (p, c) => new
                                                                                                                     {
                                                                                                                         DbEntry = c,
                                                                                                                         ToDoEntry = p
                                                                                                                     }).ToList().Fragment(1000))
                        {
                            // Pairs with a database row are updated in place by copying the mapped
                            // values onto the tracked row.
                            chunk.Value.Where(x => x.DbEntry != null)
                                 .ToList()
                                 .ForEach(entry =>
                                          {
                                              // The caller's entry takes the row's own id first,
                                              // so the values mapped and copied by SetValues carry
                                              // that id instead of whatever the caller supplied;
                                              // the caller's object keeps the id afterwards.
                                              entry.ToDoEntry.WebAccesSyncId = entry.DbEntry.WebAccesSyncId;
                                              vxsContext.Entry(entry.DbEntry).CurrentValues.SetValues(Mapper.Map<WebAccessSync, WptWebAccessSync>(entry.ToDoEntry));
                                          });

                            // Pairs without a database row are inserted as new rows.
                            chunk.Value.Where(x => x.DbEntry == null)
                                 .ToList()
                                 .ForEach(entry =>
                                          {
                                              // A fresh Guid is written onto the caller's object
                                              // before mapping, so the inserted row and the
                                              // caller's entry share the same id.
                                              entry.ToDoEntry.WebAccesSyncId = Guid.NewGuid();
                                              vxsContext.WptWebAccessSyncs.Add(Mapper.Map<WebAccessSync, WptWebAccessSync>(entry.ToDoEntry));
                                          });

                            // Each piece is saved in its own SaveChanges, so pieces saved before a
                            // failure stay saved while the rest of that user's entries are
                            // skipped.
                            vxsContext.SaveChanges();
                        }
                        
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged as a warning with the user name and not rethrown, so
                    // the caller gets no error for a failed user.
                    Logger.Warn(m => m("Bei der Aktualisierung der Abgleich-Tabelle für den Benutzer {0} wurde ein Fehler festgestellt.",
                        userNameWithEntries.Key), e);
                }
            }
            
        }

        /// <summary>
        /// Upserts the entries one at a time on one shared context, using the same five-field key
        /// as UpdateWebAccessSync.
        /// </summary>
        public void UpdateWebAccessSync_OLD(string connectionString, List<WebAccessSync> webAccessSyncs)
        {
            if (string.IsNullOrWhiteSpace(connectionString)) throw new ArgumentException("Der Connection-String ist nicht übergeben worden.", "connectionString");
            if (webAccessSyncs == null) throw new ArgumentNullException("webAccessSyncs");

            using (var context = new VxsContext(connectionString))
            {
                // Each entry costs one lookup query and one SaveChanges, and a failure on one
                // entry does not stop the loop.
                foreach (var webAccessSync in webAccessSyncs)
                {
                    try
                    {
                        // SingleOrDefault throws if two rows share the key; that exception is
                        // caught below and the entry is skipped with a warning.
                        var dbEntry = context.WptWebAccessSyncs
                                             .Where(sync => sync.CompanyId == webAccessSync.CompanyId)
                                             .Where(sync => sync.LinkType == (int)webAccessSync.LinkType)
                                             .Where(sync => sync.LinkId == webAccessSync.LinkId)
                                             .Where(sync => sync.Username == webAccessSync.Username)
                                             .Where(sync => sync.WorkDate == webAccessSync.WorkDate)
                                             .SingleOrDefault();

                        // No matching row: a new id is written onto the caller's object and the
                        // mapped copy is added.
                        if (dbEntry == null)
                        {
                            webAccessSync.WebAccesSyncId = Guid.NewGuid();
                            context.WptWebAccessSyncs.Add(Mapper.Map<WebAccessSync, WptWebAccessSync>(webAccessSync));
                        }
                        else
                        {
                            // Copying the existing id first makes the mapped values keep the row's
                            // id when SetValues applies them.
                            webAccessSync.WebAccesSyncId = dbEntry.WebAccesSyncId;
                            context.Entry(dbEntry).CurrentValues.SetValues(Mapper.Map<WebAccessSync, WptWebAccessSync>(webAccessSync));
                        }

                        // Saving after every entry means earlier entries stay stored even if a
                        // later one fails.
                        context.SaveChanges();
                    }
                    catch (Exception e)
                    {
                        // The logged id is the one assigned in this iteration, or the caller's
                        // value if the failure happened before it was set.
                        Logger.Warn(m => m("Für den Benutzer {0} konnte der Eintrag in WptWebAccessSync mit ID {1} nicht angelegt/aktualisiert werden.", webAccessSync.Username, webAccessSync.WebAccesSyncId), e);
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether the database schema differs from the current model.
        /// </summary>
        public bool DatabaseMigrationRequired(string vcsSqlConnectionString)
        {
            if (vcsSqlConnectionString == null) throw new ArgumentNullException("vcsSqlConnectionString");

            using (var db = new VxsContext(vcsSqlConnectionString))
            {
                try
                {
                    // Passing true makes CompatibleWithModel throw instead of answering when the
                    // database holds no model metadata.
                    return !db.Database.CompatibleWithModel(true);
                }
                catch(NotSupportedException)
                {
                    // No model metadata at all is treated as needing migration, so an empty or
                    // never-migrated database is reported as requiring it.
                    return true;
                }
            }
        }

        /// <summary>
        /// Brings the database up to the latest migration defined in the Migrations Configuration.
        /// </summary>
        public void MigrateVcsDatabase(string vcsSqlConnectionString)
        {
            if (vcsSqlConnectionString == null) throw new ArgumentNullException("vcsSqlConnectionString");
            
            // The target database is taken from the given connection string with the SqlClient
            // provider, not from the configuration file.
            var dbMigrator = new DbMigrator(new Configuration
                                            {
                                                TargetDatabase =
                                                    new DbConnectionInfo(vcsSqlConnectionString, "System.Data.SqlClient")
                                            });
            // Update applies all pending migrations in order; any failure propagates to the
            // caller.
            dbMigrator.Update();
        }
    }
}
