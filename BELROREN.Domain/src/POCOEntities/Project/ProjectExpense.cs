/*
 * Records one expense on a project: what the client is charged and the estimated and real payments
 * to the supplier. Fees are derived as the client cost minus each of those payments. Every figure
 * has Usd and Mxn variants built from two unmapped rates. SetExpenseExchange sets those rates for
 * the expense's currency at RegisterDate. Until it runs, both rates stay 1.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain._Common.Utils;

namespace BELROREN.Domain.POCOEntities.Project;

public class ProjectExpense
{
    public int Id { get; set; }
    public int ProjectId { get; set; }
    [JsonIgnore] public Project? Project { get; set; }
    public int ExpenseId { get; set; }
    [JsonIgnore] public Expense? Expense { get; set; }
    public decimal ClientCost { get; set; }
    public decimal EstimatedSupplierPayment { get; set; }
    public decimal RealSupplierPayment { get; set; }
    public int CurrencyTypeId { get;set; }
    [JsonIgnore] public CurrencyType? CurrencyType { get; set; }
    public string? Notes { get; set; }
    public ExpenseTypeEnum ExpenseType { get; set; }
    /// <summary>
    /// New instances take the local time at creation. Values loaded from storage replace it.
    /// </summary>
    public DateTime RegisterDate { get; set; } = DateTime.Now;
    #region Not mapped

    [NotMapped] public decimal UsdExchange { get; set; } = 1;
    [NotMapped] public decimal MxnToUsdExchange { get; set; } = 1;
    #endregion
    /// <summary>
    /// Multiplies by UsdExchange whatever the CurrencyTypeId. Only the Mxn variants check the id.
    /// </summary>
    public decimal ClientCostUsd => ClientCost * UsdExchange;

    /// <summary>
    /// Leaves the amount unchanged for currency id 1. Otherwise, example: ClientCost 100,
    /// UsdExchange 2, MxnToUsdExchange 4 gives 50.
    /// </summary>
    public decimal ClientCostMxn =>
        CurrencyTypeId == 1 ? ClientCost : ClientCost * UsdExchange / MxnToUsdExchange;

    public decimal EstimatedSupplierPaymentUsd => EstimatedSupplierPayment * UsdExchange;

    public decimal EstimatedSupplierPaymentMxn => CurrencyTypeId == 1
        ? EstimatedSupplierPayment
        : EstimatedSupplierPayment * UsdExchange / MxnToUsdExchange;

    public decimal RealSupplierPaymentUsd => RealSupplierPayment * UsdExchange;

    public decimal RealSupplierPaymentMxn =>
        CurrencyTypeId == 1 ? RealSupplierPayment : RealSupplierPayment * UsdExchange / MxnToUsdExchange;

    /// <summary>
    /// Example: ClientCost 100 minus EstimatedSupplierPayment 70 gives a fee of 30. The Usd and Mxn
    /// fees subtract already-converted values, so both sides use the same rates.
    /// </summary>
    public decimal EstimatedFee => ClientCost - EstimatedSupplierPayment;
    public decimal EstimatedFeeUsd => ClientCostUsd - EstimatedSupplierPaymentUsd;

    public decimal EstimatedFeeMxn => ClientCostMxn - EstimatedSupplierPaymentMxn;
    
    public decimal RealFee => ClientCost - RealSupplierPayment;
    public decimal RealFeeUsd=> ClientCostUsd - RealSupplierPaymentUsd;

    public decimal RealFeeMxn => ClientCostMxn - RealSupplierPaymentMxn;
    
    /// <summary>
    /// Uses the rate for the expense's own currency as of RegisterDate. If CurrencyType is not
    /// loaded, a null description is passed.
    /// </summary>
    public void SetExpenseExchange(List<CurrencyTypeHistory> currencyTypeHistory)
    {
        (UsdExchange, MxnToUsdExchange) =
            Utils.GetExchange(currencyTypeHistory, CurrencyType?.ShortDescription, RegisterDate);
    }
}
