/*
 * Request for an amount against a client business and project in one currency for a period, with a
 * status and the requesting employee. Its exchange values are not mapped and start at 1, so
 * AmountUsd and AmountMxn equal Amount until SetExchange fills them from a CurrencyTypeHistory
 * list. For correct conversions, load CurrencyType and call SetExchange before reading those
 * amounts. Cancellations and issues hang off it as collections that start empty.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.HumanResources;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ClientInvoice
{
    public class Recognizance
    {
        public int Id { get; set; }
        public int ClientBusinessId { get; set; }
        [JsonIgnore]
        public ClientBusiness ClientBusiness { get; set; }
        public int ProjectId { get; set; }
        [JsonIgnore]
        public BELROREN.Domain.POCOEntities.Project.Project Project { get; set; }
        public int BusinessUnitId { get; set; }
        public string BusinessUnitName { get; set; }
        public int CurrencyTypeId { get; set; }
        [JsonIgnore]
        public CurrencyType CurrencyType { get; set; }
        public decimal Amount { get; set; }
        public string Period { get; set; }
        /// <summary>
        /// Period must be at least four digits of year followed by a month number; "202403" becomes
        /// 1 March 2024, shown with the es-US abbreviated month and year, uppercased. A null, short
        /// or non-numeric Period, or a month outside 1–12, throws.
        /// </summary>
        public string PeriodLargeText => new DateTime(Convert.ToInt32(Period[..4]), Convert.ToInt32(Period[4..]), 1).ToString("MMM yyyy", new CultureInfo("es-US")).ToUpper();
        public string Comments { get; set; }
        public DateTime RequestedDate { get; set; }
        public RecognizanceStatusEnum Status { get; set; }
        public DateTime? ApprovedDate { get; set; }
        /// <summary>
        /// A CurrencyTypeId of 2 returns Amount unchanged; otherwise Amount 100 with UsdExchange 2
        /// gives 200.
        /// </summary>
        public decimal AmountUsd => CurrencyTypeId == 2 ? Amount : Amount * UsdExchange;
        /// <summary>
        /// A CurrencyTypeId of 1 returns Amount; otherwise Amount times UsdExchange divided by
        /// MxnToUsdExchange, for example 100 * 2 / 4 = 50.
        /// </summary>
        public decimal AmountMxn => CurrencyTypeId == 1 ? Amount : Amount * UsdExchange / MxnToUsdExchange;
        public int RequestedByEmployeeId { get; set; }
        [JsonIgnore]
        public Employee RequestedByEmployee { get; set; }
        /// <summary>
        /// Not mapped, so it is never loaded from storage and keeps 1 until SetExchange runs.
        /// </summary>
        [NotMapped]
        public decimal UsdExchange { get; set; } = 1;
        [NotMapped]
        public decimal MxnToUsdExchange { get; set; } = 1;

        /// <summary>
        /// Passes the currency's ShortDescription and this Period to Utils.GetExchange and assigns
        /// both returned values at once. If CurrencyType is not loaded, null is passed as the
        /// description.
        /// </summary>
        public void SetExchange(List<CurrencyTypeHistory> currencyTypeHistory)
        {
            (UsdExchange, MxnToUsdExchange) = Domain._Common.Utils.Utils.GetExchange(currencyTypeHistory, CurrencyType?.ShortDescription, Period);
        }
        [JsonIgnore]
        public ICollection<RecognizanceCancellation> Cancellations { get; set; } = new HashSet<RecognizanceCancellation>();
        [JsonIgnore]
        public ICollection<RecognizanceIssue> Issues { get; set; } = new HashSet<RecognizanceIssue>();
    }
}
