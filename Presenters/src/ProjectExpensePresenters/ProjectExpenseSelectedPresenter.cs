/*
 * Summarises one expense catalog entry together with all of its project expense records. Handle
 * adds up every money field per currency and lists each record as a detail row, then stores the
 * whole in Content.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectExpense;

namespace Presenters.ProjectExpensePresenters;

public class ProjectExpenseSelectedPresenter : IPresenter<Expense, ProjectExpenseSelect>
{
    public ProjectExpenseSelect Content { get; private set; }

    public void Handle(Expense response) =>
        Content = new ProjectExpenseSelect
        {
            Id = response.Id,
            Expense = response.Description?.ToUpper(),
            GlobalExpense = response.GlobalExpense.Description?.ToUpper(),
            GlobalExpenseId = response.GlobalExpenseId,
            Status = response.Status.GetDescription(),
            ClientCostUSD = response.ProjectExpenses.Sum(e => e.ClientCostUsd),
            ClientCostMXN = response.ProjectExpenses.Sum(e => e.ClientCostMxn),
            EstimatedSupplierPaymentUSD = response.ProjectExpenses.Sum(e => e.EstimatedSupplierPaymentUsd),
            EstimatedSupplierPaymentMXN = response.ProjectExpenses.Sum(e => e.EstimatedSupplierPaymentMxn),
            RealSupplierPaymentUSD = response.ProjectExpenses.Sum(e => e.RealSupplierPaymentUsd),
            RealSupplierPaymentMXN = response.ProjectExpenses.Sum(e => e.RealSupplierPaymentMxn),
            EstimatedFeeUSD = response.ProjectExpenses.Sum(e => e.EstimatedFeeUsd),
            EstimatedFeeMXN = response.ProjectExpenses.Sum(e => e.EstimatedFeeMxn),
            RealFeeUSD = response.ProjectExpenses.Sum(e => e.RealFeeUsd),
            RealFeeMXN = response.ProjectExpenses.Sum(e => e.RealFeeMxn),
            ExpenseDetails = response.ProjectExpenses.Select(pe => new ProjectExpenseDetailAdvancedListItem
            {
                Id = pe.Id,
                RegisterDate = pe.RegisterDate,
                CurrencyType = pe.CurrencyType.ShortDescription?.ToUpper(),
                ClientCost = pe.ClientCost,
                EstimatedSupplierPayment = pe.EstimatedSupplierPayment,
                RealSupplierPayment = pe.RealSupplierPayment,
                Notes = pe.Notes?.ToUpper(),
                ExpenseTypeId = (byte)pe.ExpenseType,
                Fee = pe.EstimatedFee,
                FeeUsd = pe.EstimatedFeeUsd,
                ClientCostUsd = pe.ClientCostUsd,
                EstimatedUsd = pe.EstimatedSupplierPaymentUsd,
                RealUsd = pe.RealSupplierPaymentUsd
            }).ToList()
        };
}
