/*
 * Entity whose properties match the WptWorkingTimeModel columns mapped by
 * WptWorkingTimeModelMapping. Only RecordId is non-nullable; every other value is a nullable
 * number, flag or date, or a string with a length limit from the mapping.
 */
using System;

namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class WptWorkingTimeModel
    {
        /// <summary>
        /// The sole key property. Under the mapping's defaults it is treated as generated by the
        /// database.
        /// </summary>
        public int RecordId { get; set; }
        public int? WomoAutosaveTime { get; set; }
        public int? WomoAutorefreshTime { get; set; }
        public int? WomoMaxDaysToDisplay { get; set; }
        /// <summary>
        /// Text of at most 20 characters.
        /// </summary>
        public string WomoFirstWorkDayOfWeek { get; set; }
        public DateTime? WomoDefaultTimeFrom { get; set; }
        public DateTime? WomoDefaultTimeTo { get; set; }
        /// <summary>
        /// Text of at most 5 characters.
        /// </summary>
        public string WomoDefaultBreakTime { get; set; }
        public bool? WomoDefaultPaidBreak { get; set; }
        public bool? WomoNormalPaidBreak { get; set; }
        public int? WomoDefaultTimeOff { get; set; }
        public int? WomoDefaultTimeOn { get; set; }
        public int? WomoRessDefaultId { get; set; }
        public int? WomoDefaultComp1 { get; set; }
        public int? WomoDefaultComp2 { get; set; }
        public int? WomoDefaultComp3 { get; set; }
        public int? WomoDefaultComp4 { get; set; }
        public int? WomoDefaultComp5 { get; set; }
        public int? WomoDefaultComp6 { get; set; }
        public int? WomoNrOfCompToSelect { get; set; }
        /// <summary>
        /// The seven per-day norms and the six norms after them are nullable doubles. A null value
        /// differs from 0.
        /// </summary>
        public double? WomoTimeNormSat { get; set; }
        public double? WomoTimeNormSun { get; set; }
        public double? WomoTimeNormMo { get; set; }
        public double? WomoTimeNormDi { get; set; }
        public double? WomoTimeNormMi { get; set; }
        public double? WomoTimeNormDo { get; set; }
        public double? WomoTimeNormFr { get; set; }
        public double? WomoNormFreizeit { get; set; }
        public double? WomoNormUlaub { get; set; }
        public double? WomoNormKrank { get; set; }
        public double? WomoNormWeiterbildung { get; set; }
        public double? WomoNormUberstunden { get; set; }
        public double? WomoNormUberstundenAbbau { get; set; }
        public bool? WomoNoJobWorkingHour { get; set; }
        public int? WomoJobGroupIndex { get; set; }
        public bool? WomoAllowEntry { get; set; }
        /// <summary>
        /// Both trailing values are strings limited to 50 and 10 characters by the mapping.
        /// WomoDbDate is text, not a DateTime.
        /// </summary>
        public string WomoDbName { get; set; }
        public string WomoDbDate { get; set; }
    }
}
