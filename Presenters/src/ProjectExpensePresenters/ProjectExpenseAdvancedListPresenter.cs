/*
 * Turns a set of catalog expenses plus a remaining balance into one list DTO for display. Handle
 * sorts the expenses by description and collapses each expense's project expense rows into
 * per-currency totals. It also renders the balance as a ready-made HTML fragment whose label
 * depends on the sign of the amount.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs.ProjectExpense;
using UseCases._Common.Ports;

namespace Presenters.ProjectExpensePresenters
{
    public class ProjectExpenseAdvancedListPresenter : IPresenter<(IEnumerable<Expense> Expenses, decimal PendingAmount), ProjectExpenseForListDto>
    {
        /// <summary>
        /// Null until Handle runs; each call replaces it with a new DTO.
        /// </summary>
        public ProjectExpenseForListDto Content { get; private set; }

        public void Handle((IEnumerable<Expense> Expenses, decimal PendingAmount) response)
        {
            // GlobalExpense and ProjectExpenses must be loaded on every expense, and an expense
            // with no project expense rows gets 0 in every total. GlobalExpense joins
            // GlobalExpenseId and the uppercased description with no separator. For the balance,
            // 1234.5 gives "$1,234.5" under the available label, while -1234.5 is negated and
            // shown as "1,234.5" under the exceeded label, with no dollar sign.
            Content = new ProjectExpenseForListDto
            {
                Expenses = response.Expenses.OrderBy(e => e.Description).Select(pe => new ProjectExpenseAdvancedListItem
                {
                    Id = pe.Id,
                    Expense = pe.Description?.ToUpper(),
                    GlobalExpense = pe.GlobalExpenseId + pe.GlobalExpense.Description?.ToUpper(),
                    ClientCostUSD = pe.ProjectExpenses.Sum(e => e.ClientCostUsd),
                    ClientCostMXN = pe.ProjectExpenses.Sum(e => e.ClientCostMxn),
                    EstimatedSupplierPaymentUSD = pe.ProjectExpenses.Sum(e => e.EstimatedSupplierPaymentUsd),
                    EstimatedSupplierPaymentMXN = pe.ProjectExpenses.Sum(e => e.EstimatedSupplierPaymentMxn),
                    RealSupplierPaymentUSD = pe.ProjectExpenses.Sum(e => e.RealSupplierPaymentUsd),
                    RealSupplierPaymentMXN = pe.ProjectExpenses.Sum(e => e.RealSupplierPaymentMxn),
                    EstimatedFeeUSD = pe.ProjectExpenses.Sum(e => e.EstimatedFeeUsd),
                    EstimatedFeeMXN = pe.ProjectExpenses.Sum(e => e.EstimatedFeeMxn),
                    RealFeeUSD = pe.ProjectExpenses.Sum(e => e.RealFeeUsd),
                    RealFeeMXN = pe.ProjectExpenses.Sum(e => e.RealFeeMxn),
                    
                }).ToList(),
                PendingAmount = response.PendingAmount >= 0 ? $"Saldo disponible: <span style='font-weight: 500;'>${response.PendingAmount:#,##0.####}</span>" : $"Saldo excedido: <span style='font-weight: 500;'>{response.PendingAmount * -1:#,##0.####}</span>"
            };
        }
    }
}
