/*
 * One week of a working-time model, per company id, model id and week number. Each weekday has a
 * string column paired with a nullable hours column, next to a nullable weekly total, audit fields
 * and an int RecordId.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class WptWoTiMoWeek
    {
        public int WTmWCompanyId { get; set; }
        public int WTmWModellId { get; set; }
        public int WTmWWeek { get; set; }
        public double? WTmWWorkingHours { get; set; }
        /// <summary>
        /// This string and its Hours partner repeat for each of the seven days. The code does not
        /// fix the string's format.
        /// </summary>
        public string WTmWMo { get; set; }
        public double? WTmWMoHours { get; set; }
        public string WTmWTu { get; set; }
        public double? WTmWTuHours { get; set; }
        public string WTmWWe { get; set; }
        public double? WTmWWeHours { get; set; }
        public string WTmWTh { get; set; }
        public double? WTmWThHours { get; set; }
        public string WTmWFr { get; set; }
        public double? WTmWFrHours { get; set; }
        public string WTmWSa { get; set; }
        public double? WTmWSaHours { get; set; }
        public string WTmWSu { get; set; }
        public double? WTmWSuHours { get; set; }
        public string CreateBy { get; set; }
        public string ChangeBy { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ChangeDate { get; set; }
        public int RecordId { get; set; }
    }
}
