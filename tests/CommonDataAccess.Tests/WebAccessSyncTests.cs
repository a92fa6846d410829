/*
 * Tests reading and saving web access sync rows through CommonDataAccess. Every test starts from a
 * fresh SQLite file holding one stored row for alice, link 7 of WorkingTimeLink on Monday, keyed
 * by StoredId. StoredRows reads the table back through a new VxsContext after each call, so it
 * sees only what was saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRATO.Jps2Access.Components.CommonDataAccess.VxsDatabase;
using SYRATO.Jps2Access.Contracts.DataContracts;
using SYRATO.Jps2Access.Contracts.DataContracts.VxsDb;
using SYRATO.Jps2Access.Contracts.SharedContracts;
using Xunit;

namespace CommonDataAccess.Tests
{
    public class WebAccessSyncTests
    {
        private readonly TestDatabase _db = new TestDatabase();

        private static readonly DateTime Monday = new DateTime(2024, 3, 4);

        /// <summary>
        /// Static, so the same id serves every test in a run; each test still gets its own file, so
        /// it is never stored twice in one table.
        /// </summary>
        private static readonly Guid StoredId = Guid.NewGuid();

        public WebAccessSyncTests()
        {
            // LinkType is stored as its int value.
            _db.Add(new WptWebAccessSync { WebAccesSyncId = StoredId, CompanyId = 1, LinkType = (int)LinkType.WorkingTimeLink, LinkId = 7, Username = "alice", WorkDate = Monday });
        }

        private static WebAccessSync Entry(string username, int linkId, DateTime workDate)
        {
            return new WebAccessSync { CompanyId = 1, LinkType = LinkType.WorkingTimeLink, LinkId = linkId, Username = username, WorkDate = workDate };
        }

        private List<WptWebAccessSync> StoredRows()
        {
            using (var context = new VxsContext(_db.ConnectionString))
            {
                return context.WptWebAccessSyncs.ToList();
            }
        }

        [Fact]
        public void GetWebAccessSync_ReturnsRowsOfUserAndLinkTypeWithinDates()
        {
            _db.Add(new WptWebAccessSync { WebAccesSyncId = Guid.NewGuid(), CompanyId = 1, LinkType = (int)LinkType.WorkingTimeLink, LinkId = 8, Username = "alice", WorkDate = Monday.AddDays(9) },
                    new WptWebAccessSync { WebAccesSyncId = Guid.NewGuid(), CompanyId = 1, LinkType = (int)LinkType.MissingTimeLink, LinkId = 9, Username = "alice", WorkDate = Monday },
                    new WptWebAccessSync { WebAccesSyncId = Guid.NewGuid(), CompanyId = 1, LinkType = (int)LinkType.WorkingTimeLink, LinkId = 10, Username = "bob", WorkDate = Monday });

            // Only the constructor's row passes: link 8 lies nine days on, past DateTo; link 9 is
            // a MissingTimeLink; link 10 belongs to bob.
            var sync = Assert.Single(_db.Access.GetWebAccessSync(new GetWebAccessSyncParams { ConnectionString = _db.ConnectionString, Username = "alice", LinkType = LinkType.WorkingTimeLink, DateFrom = Monday, DateTo = Monday.AddDays(1) }));

            Assert.Equal((StoredId, 1, LinkType.WorkingTimeLink, 7, "alice", Monday), (sync.WebAccesSyncId, sync.CompanyId, sync.LinkType, sync.LinkId, sync.Username, sync.WorkDate));
        }

        [Fact]
        public void UpdateWebAccessSync_KeepsIdOfMatchingRowAndInsertsOthers()
        {
            var matching = Entry("alice", 7, Monday);
            var added = Entry("alice", 8, Monday.AddDays(1));

            _db.Access.UpdateWebAccessSync(_db.ConnectionString, new List<WebAccessSync> { matching, added });

            // The entry matching the stored row gets StoredId written back into the caller's
            // object instead of becoming a new row.
            Assert.Equal(StoredId, matching.WebAccesSyncId);
            Assert.NotEqual(Guid.Empty, added.WebAccesSyncId);
            // Links 7 and 8 only: the matching entry was not inserted again.
            Assert.Equal(new[] { 7, 8 }, StoredRows().OrderBy(x => x.LinkId).Select(x => x.LinkId));
            Assert.Contains(StoredRows(), x => x.WebAccesSyncId == added.WebAccesSyncId);
        }

        [Fact]
        public void UpdateWebAccessSync_OLD_KeepsIdOfMatchingRowAndInsertsOthers()
        {
            var matching = Entry("alice", 7, Monday);
            // Here the added entry shares Monday with the stored one; only the row count and the
            // written-back id are checked.
            var added = Entry("alice", 8, Monday);

            _db.Access.UpdateWebAccessSync_OLD(_db.ConnectionString, new List<WebAccessSync> { matching, added });

            Assert.Equal(StoredId, matching.WebAccesSyncId);
            Assert.Equal(2, StoredRows().Count);
        }

        [Fact]
        public void UpdateWebAccessSync_SkipsAFailingUserAndSavesTheOthers()
        {
            // A row without user name breaks the table's NOT NULL rule.
            _db.Access.UpdateWebAccessSync(_db.ConnectionString, new List<WebAccessSync> { Entry(null, 8, Monday), Entry("bob", 9, Monday) });

            // The call does not throw: bob's row is saved beside alice's stored row despite the
            // failing entry.
            Assert.Equal(new[] { "alice", "bob" }, StoredRows().Select(x => x.Username).OrderBy(x => x));
        }
    }
}
