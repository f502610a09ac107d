/*
 * Carries one project's row of a yearly forecast: the project's identifying and ownership text,
 * then three sets of twelve decimal amounts, one per calendar month, for planned, billed and
 * recognized values. Each recognized amount also has its own boolean flag. The class has no
 * behavior, so any totals, checks or currency conversion happen in the code that fills or reads
 * it.
 */
namespace UseCasesDTOs.Project
{
    public class ForeCastItem
    {
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string Region { get; set; }
        public string ProjectType { get; set; }
        /// <summary>
        /// The numeric sub-director id and the display name sit side by side, and nothing in this
        /// class ties them together, so whoever fills the row decides whether they match.
        /// </summary>
        public int SubDirectorId { get; set; }
        public string SubDirector { get; set; }
        public string PmLeader { get; set; }
        /// <summary>
        /// Months are twelve separate properties rather than an array, so code that sums a year or
        /// walks it by month index must name or map all twelve properties itself.
        /// </summary>
        public decimal JanPlanned { get; set; }
        public decimal FebPlanned { get; set; }
        public decimal MarPlanned { get; set; }
        public decimal AprPlanned { get; set; }
        public decimal MayPlanned { get; set; }
        public decimal JunPlanned { get; set; }
        public decimal JulPlanned { get; set; }
        public decimal AugPlanned { get; set; }
        public decimal SepPlanned { get; set; }
        public decimal OctPlanned { get; set; }
        public decimal NovPlanned { get; set; }
        public decimal DecPlanned { get; set; }
        public decimal JanBilled { get; set; }
        public decimal FebBilled { get; set; }
        public decimal MarBilled { get; set; }
        public decimal AprBilled { get; set; }
        public decimal MayBilled { get; set; }
        public decimal JunBilled { get; set; }
        public decimal JulBilled { get; set; }
        public decimal AugBilled { get; set; }
        public decimal SepBilled { get; set; }
        public decimal OctBilled { get; set; }
        public decimal NovBilled { get; set; }
        public decimal DecBilled { get; set; }
        /// <summary>
        /// Each recognized amount is followed by its own Canceled flag. The flag does not change
        /// the decimal beside it, so a reader that should leave out canceled months has to check
        /// the flag itself.
        /// </summary>
        public decimal JanRecognized { get; set; }
        public bool JanRecognizedCanceled { get; set; }
        public decimal FebRecognized { get; set; }
        public bool FebRecognizedCanceled { get; set; }
        public decimal MarRecognized { get; set; }
        public bool MarRecognizedCanceled { get; set; }
        public decimal AprRecognized { get; set; }
        public bool AprRecognizedCanceled { get; set; }
        public decimal MayRecognized { get; set; }
        public bool MayRecognizedCanceled { get; set; }
        public decimal JunRecognized { get; set; }
        public bool JunRecognizedCanceled { get; set; }
        public decimal JulRecognized { get; set; }
        public bool JulRecognizedCanceled { get; set; }
        public decimal AugRecognized { get; set; }
        public bool AugRecognizedCanceled { get; set; }
        public decimal SepRecognized { get; set; }
        public bool SepRecognizedCanceled { get; set; }
        public decimal OctRecognized { get; set; }
        public bool OctRecognizedCanceled { get; set; }
        public decimal NovRecognized { get; set; }
        public bool NovRecognizedCanceled { get; set; }
        public decimal DecRecognized { get; set; }
        public bool DecRecognizedCanceled { get; set; }
    }
}
