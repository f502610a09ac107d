/*
 * Holds one year of client payment totals, with one decimal for each calendar month.
 */
namespace UseCasesDTOs.Project
{
    public class ProjectClientTotalPaymentMonthly
    {
        /// <summary>
        /// One instance covers only the year it names, so a span of several years needs one object
        /// per year. Each month amount is zero until it is set.
        /// </summary>
        public short Year { get; set; }
        public decimal JanAmount { get; set; }
        public decimal FebAmount { get; set; }
        public decimal MarAmount { get; set; }
        public decimal AprAmount { get; set; }
        public decimal MayAmount { get; set; }
        public decimal JunAmount { get; set; }
        public decimal JulAmount { get; set; }
        public decimal AugAmount { get; set; }
        public decimal SepAmount { get; set; }
        public decimal OctAmount { get; set; }
        public decimal NovAmount { get; set; }
        public decimal DecAmount { get; set; }
    }
}
