/*
 * Entity whose properties match the Q_Company columns mapped by QCompanyMapping. Its ten
 * non-nullable numeric and bool properties form the composite key. The strings and CompCurrFactor
 * are optional columns, with lengths limited by the mapping.
 */
namespace SYRATO.Jps2Access.Contracts.DataContracts.VxsDb
{
    public class QCompany
    {
        public int RecordId { get; set; }
        public int CompAddrId { get; set; }
        public int CompCompId { get; set; }
        public string CompDescription1 { get; set; }
        public string CompDescription2 { get; set; }
        public string CompDescription3 { get; set; }
        public string CompDescription4 { get; set; }
        public string AdreStrasse { get; set; }
        public string AdreLand { get; set; }
        public string AdrePlz { get; set; }
        public string AdreOrt { get; set; }
        public string AdrePfPlz { get; set; }
        public string AdrePostfach { get; set; }
        public string CompCurr1Symbol { get; set; }
        public string CompCurr2Symbol { get; set; }
        public int CompCurr1Decimals { get; set; }
        public int CompCurr2Decimals { get; set; }
        /// <summary>
        /// Nullable double, the only numeric property outside the composite key.
        /// </summary>
        public double? CompCurrFactor { get; set; }
        public bool CompEnableCurr2 { get; set; }
        public int CompCurr1Id { get; set; }
        public int CompCurr2Id { get; set; }
        public string CompPostageAdress { get; set; }
        public int CompDefpaymentCond { get; set; }
        public bool AnspDied { get; set; }
        public string CompDbName { get; set; }
    }
}
