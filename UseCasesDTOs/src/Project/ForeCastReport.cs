/*
 * Wraps the forecast rows together with one MXN exchange rate shared by the whole report.
 */
namespace UseCasesDTOs.Project
{
    public class ForeCastReport
    {
        public decimal ExchangeRateMxn { get; set; }
        public List<ForeCastItem> ProjectList { get; set; }
    }
}
