/*
 * Tests the read methods of CommonDataAccess against a fresh SQLite VXS file per test: each test
 * stores rows through TestDatabase.Add, calls one method and checks how stored codes, dates and
 * minute strings are mapped into contracts. The contracts carry To as a length from From rather
 * than an end time, and the checked date ranges take whole days.
 */
using System;
using System.Linq;
using SYRATO.Jps2Access.Contracts.DataContracts;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;
using SYRATO.Jps2Access.Contracts.SharedContracts;
using Xunit;

namespace CommonDataAccess.Tests
{
    public class ReadJobTests
    {
        private readonly TestDatabase _db = new TestDatabase();

        private static readonly DateTime Monday = new DateTime(2024, 3, 4);

        [Fact]
        public void GetActiveCompanies_LeavesOutDiedCompanies()
        {
            _db.Add(new QCompany { RecordId = 1, CompCompId = 10, CompDescription1 = "Nord" },
                    new QCompany { RecordId = 2, CompCompId = 20, CompDescription1 = "Süd", AnspDied = true });

            var company = Assert.Single(_db.Access.GetActiveCompanies(_db.ConnectionString));

            // CompanyId comes from CompCompId, 10, not from RecordId 1; the AnspDied row 2 is
            // dropped.
            Assert.Equal((10, "Nord"), (company.CompanyId, company.Description));
        }

        [Fact]
        public void GetActiveJobgroups_ReturnsWebAccessActiveGroups()
        {
            // Group 6 leaves WjGrWebAccessActive at false and must not be returned.
            _db.Add(new WptJobGroup { WjGrCompanyId = 1, WjGrGroupId = 5, WjGrDescription = "Montage", WjGrWebAccessActive = true },
                    new WptJobGroup { WjGrCompanyId = 1, WjGrGroupId = 6, WjGrDescription = "Lager" });

            var jobgroup = Assert.Single(_db.Access.GetActiveJobgroups(_db.ConnectionString));

            Assert.Equal((1, 5, "Montage"), (jobgroup.CompanyId, jobgroup.JobgroupId, jobgroup.Description));
        }

        [Fact]
        public void GetMissingTimes_AddsTimeOfDayToDayAndTellsTypes()
        {
            // Times of day are stored on this base day; only their time part counts, added to
            // WMiTDay.
            var timeBase = new DateTime(1899, 12, 30);
            _db.Add(new WptMissingTime { RecordId = 1, WMiTCompanyId = 1, WMiTRessourceId = 7, WMiTType = -228, WMiTDay = Monday, WMiTFrom = timeBase.AddHours(8.5), WMiTTo = timeBase.AddHours(10) },
                    new WptMissingTime { RecordId = 2, WMiTCompanyId = 1, WMiTRessourceId = 7, WMiTType = 3, WMiTDay = Monday.AddDays(1).AddHours(12), WMiTWholeDay = true },
                    new WptMissingTime { RecordId = 3, WMiTCompanyId = 1, WMiTRessourceId = 7, WMiTDay = Monday.AddDays(2) },
                    new WptMissingTime { RecordId = 4, WMiTCompanyId = 1, WMiTRessourceId = 7 });

            // Row 1: From = Monday + 8:30, To = 10:00 - 8:30 = 1.5 h, type -228 read as
            // DoctorAppointment. Row 2: its 12:00 on Tuesday is cut to the day, whole-day with
            // zero length, type 3 read as Vacation. Row 3 lies after the range and row 4 leaves
            // WMiTDay unset, so both are dropped; the range end Tuesday still takes that whole
            // day.
            var times = _db.Access.GetMissingTimes(_db.ConnectionString, Monday, Monday.AddDays(1)).OrderBy(x => x.From).ToList();

            Assert.Equal(2, times.Count);
            Assert.Equal((Monday.AddHours(8.5), TimeSpan.FromHours(1.5), false, MissingTimeType.DoctorAppointment),
                         (times[0].From, times[0].To, times[0].WholeDay, times[0].MissingTimeType));
            Assert.Equal((Monday.AddDays(1), TimeSpan.Zero, true, MissingTimeType.Vacation),
                         (times[1].From, times[1].To, times[1].WholeDay, times[1].MissingTimeType));
        }

        /// <summary>
        /// Active group 1 reaches resource 1 both directly and through resource group 100, resource
        /// 5 (no available-from date) directly; resource 2 (model 0) through the group; resource 3
        /// only from inactive group 2; resource 4 is disabled.
        /// </summary>
        private void AddResources()
        {
            var since = new DateTime(2024, 1, 1);
            _db.Add(new WptJobGroup { WjGrCompanyId = 1, WjGrGroupId = 1, WjGrWebAccessActive = true },
                    new WptJobGroup { WjGrCompanyId = 1, WjGrGroupId = 2 },
                    new WptRessource { WResCompanyId = 1, WResRessourceId = 1, WResRessorceGroup = 100, WResWorkingTimeModell = 3, WResAvailFrom = since, WResAvailTo = since.AddYears(1) },
                    new WptRessource { WResCompanyId = 1, WResRessourceId = 2, WResRessorceGroup = 100, WResAvailFrom = since },
                    new WptRessource { WResCompanyId = 1, WResRessourceId = 3, WResRessorceGroup = 200, WResWorkingTimeModell = 4, WResAvailFrom = since },
                    new WptRessource { WResCompanyId = 1, WResRessourceId = 4, WResRessorceGroup = 100, WResWorkingTimeModell = 5, WResAvailFrom = since, WResDisabled = true },
                    new WptRessource { WResCompanyId = 1, WResRessourceId = 5, WResRessorceGroup = 300, WResWorkingTimeModell = 2 },
                    new WptJobGrpToRess { WjReCompanyId = 1, WjReJGrGroupId = 1, WjReRessourceId = 1 },
                    new WptJobGrpToRess { WjReCompanyId = 1, WjReJGrGroupId = 1, WjReRessourceId = 5 },
                    new WptJobGrpToRess { WjReCompanyId = 1, WjReJGrGroupId = 2, WjReRessourceId = 3 },
                    new WptJobToRessGrp { WJtRCompanyId = 1, WJtRJobGrpId = 1, WJtRRessGrpId = 100 });
        }

        [Fact]
        public void GetActiveRessources_UnitesDirectAndGroupLinksOnceWithModel()
        {
            AddResources();

            var ressources = _db.Access.GetActiveRessources(_db.ConnectionString).OrderBy(x => x.RessourceId).ToList();

            // Resource 1 comes once though linked twice; 2 is left out for its model 0, 3 for its
            // inactive group and 4 as disabled.
            Assert.Equal(new[] { 1, 5 }, ressources.Select(x => x.RessourceId));
            // AvailableUntil of resource 1 is its WResAvailTo, one year after since; resource 5
            // without WResAvailFrom gets DateTime.MinValue.
            Assert.Equal((100, 3, new DateTime(2024, 1, 1), (DateTime?)new DateTime(2025, 1, 1)),
                         (ressources[0].RessourceGroupId, ressources[0].WorkingTimeModelId, ressources[0].AvailableSince, ressources[0].AvailableUntil));
            Assert.Equal(DateTime.MinValue, ressources[1].AvailableSince);
        }

        [Fact]
        public void GetJobgroupRessources_KeepsResourcesWithoutModel()
        {
            AddResources();

            var ressources = _db.Access.GetJobgroupRessources(_db.ConnectionString, new Jobgroup { CompanyId = 1, JobgroupId = 1 });

            // Unlike GetActiveRessources, resource 2 with model 0 is kept; disabled 4 and resource
            // 3 of inactive group 2 still are not.
            Assert.Equal(new[] { 1, 2, 5 }, ressources.Select(x => x.RessourceId).OrderBy(x => x));
        }

        [Fact]
        public void GetWorkingTimeModels_GroupsWeeksAndParsesDayStrings()
        {
            // Day strings hold from-to pairs in minutes, each ended by |: 480-720 gives From 8:00
            // on DateTime.MinValue with To = 4 h.
            _db.Add(new WptWoTiMoWeek { WTmWCompanyId = 1, WTmWModellId = 3, WTmWWeek = 1, WTmWMo = "480-720|780-1020|" },
                    new WptWoTiMoWeek { WTmWCompanyId = 1, WTmWModellId = 3, WTmWWeek = 2, WTmWSu = "360-600|" },
                    new WptWoTiMoWeek { WTmWCompanyId = 2, WTmWModellId = 3, WTmWWeek = 1 });

            var models = _db.Access.GetWorkingTimeModels(_db.ConnectionString).ToList();

            // Rows group by company and model, so model 3 of companies 1 and 2 makes two models.
            Assert.Equal(2, models.Count);
            var weeks = models.Single(x => x.CompanyId == 1 && x.WorkingTimeModelId == 3).WeeksOfWorkingTimeModel.OrderBy(x => x.Week).ToList();
            // Stored weeks 1 and 2 come back as 0 and 1.
            Assert.Equal(new[] { 0, 1 }, weeks.Select(x => x.Week));
            var days = weeks[0].DailyWorkingTimes.ToList();
            // Days start at Sunday; a day with no string, as Sunday of week 1, gives no times.
            Assert.Equal(DayOfWeek.Sunday, days[0].DayOfWeek);
            Assert.Empty(days[0].WorkingTimes);
            var monday = days.Single(x => x.DayOfWeek == DayOfWeek.Monday).WorkingTimes.ToList();
            Assert.Equal(new[] { (DateTime.MinValue.AddHours(8), TimeSpan.FromHours(4)), (DateTime.MinValue.AddHours(13), TimeSpan.FromHours(4)) },
                         monday.Select(x => (x.From, x.To)));
            // Week 2's Sunday string 360-600 is 6:00 to 10:00, a 4 h length.
            Assert.Equal(TimeSpan.FromHours(4), weeks[1].DailyWorkingTimes.First().WorkingTimes.Single().To);
        }

        [Fact]
        public void GetDifferingWorkingTimes_TakesWholeDaysOfTheRange()
        {
            _db.Add(new WptWorkingTime { RecordId = 1, WWoTiCompanyId = 1, WWoTiResId = 7, WWoTiDay = Monday, WWoTiStart = 480, WWoTiEnd = 720 },
                    new WptWorkingTime { RecordId = 2, WWoTiCompanyId = 1, WWoTiResId = 7, WWoTiDay = Monday.AddDays(2), WWoTiStart = 480, WWoTiEnd = 720 });

            // The range start 10:00 is cut to its day, so Monday's 8:00 to 12:00 row counts;
            // Wednesday's row lies past the end.
            var time = Assert.Single(_db.Access.GetDifferingWorkingTimes(_db.ConnectionString, Monday.AddHours(10), Monday.AddDays(1)));

            Assert.Equal((1, 7, Monday.AddHours(8), TimeSpan.FromHours(4)), (time.CompanyId, time.RessourceId, time.From, time.To));
            // An end a day before the start throws; an end earlier only in time of day, on the
            // same day, does not.
            Assert.Throws<ArgumentException>(() => _db.Access.GetDifferingWorkingTimes(_db.ConnectionString, Monday, Monday.AddDays(-1)));
            Assert.Single(_db.Access.GetDifferingWorkingTimes(_db.ConnectionString, Monday.AddHours(10), Monday.AddHours(9)));
        }

        [Fact]
        public void GetPlannedWorkTimes_FiltersTypesResourcesAndRange()
        {
            var recordId = 0;
            // Each job gets the next RecordId, 1 to 8, so the rows' keys stay distinct.
            WptRessAndJob Job(int type, int ressource, DateTime start, DateTime end) =>
                new WptRessAndJob { RecordId = ++recordId, WRaJCompanyId = 1, WRaJType = type, WRaJRessourceId = ressource, WRaJStart = start, WRaJEnd = end };
            // Kept: types 0 and 2 on resources 7 and 8 within Monday to Tuesday. Dropped: types 1,
            // 4 and 100, resource 0, the job starting an hour before Monday and the one running
            // past Tuesday's end into Wednesday.
            _db.Add(Job(0, 7, Monday.AddHours(8), Monday.AddHours(12)),
                    Job(2, 8, Monday.AddDays(1).AddHours(22), Monday.AddDays(1).AddHours(23.5)),
                    Job(1, 7, Monday.AddHours(8), Monday.AddHours(9)),
                    Job(4, 7, Monday.AddHours(8), Monday.AddHours(9)),
                    Job(100, 7, Monday.AddHours(8), Monday.AddHours(9)),
                    Job(0, 0, Monday.AddHours(8), Monday.AddHours(9)),
                    Job(0, 7, Monday.AddHours(-1), Monday.AddHours(9)),
                    Job(0, 7, Monday.AddDays(1).AddHours(23), Monday.AddDays(2).AddHours(1)));

            var times = _db.Access.GetPlannedWorkTimes(_db.ConnectionString, Monday, Monday.AddDays(1)).OrderBy(x => x.From).ToList();

            // To is the length: 8:00 to 12:00 gives 4 h, 22:00 to 23:30 gives 1.5 h.
            Assert.Equal(new[] { (7, Monday.AddHours(8), TimeSpan.FromHours(4)), (8, Monday.AddDays(1).AddHours(22), TimeSpan.FromHours(1.5)) },
                         times.Select(x => (x.RessourceId, x.From, x.To)));
        }

        [Fact]
        public void ArgumentErrors_AreRefused()
        {
            // Assert.Throws wants the exact type: null gives ArgumentNullException, while blank or
            // empty strings give a plain ArgumentException.
            Assert.Throws<ArgumentNullException>(() => _db.Access.GetActiveCompanies(null));
            Assert.Throws<ArgumentException>(() => _db.Access.GetActiveJobgroups(" "));
            Assert.Throws<ArgumentNullException>(() => _db.Access.GetJobgroupRessources(_db.ConnectionString, null));
            Assert.Throws<ArgumentException>(() => _db.Access.UpdateWebAccessSync("", new System.Collections.Generic.List<WebAccessSync>()));
        }
    }
}
