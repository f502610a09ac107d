/*
 * Maps project expense rows one to one, in their input order, into detail list items for display.
 */
using BELROREN.Domain.POCOEntities.Project;
using UseCasesDTOs.ProjectExpense;
using UseCases._Common.Ports;

namespace Presenters.ProjectExpensePresenters
{
    public class ProjectExpenseDetailAdvancedListPresenter : IPresenter<IEnumerable<ProjectExpense>, List<ProjectExpenseDetailAdvancedListItem>>, IOutputPort<IEnumerable<ProjectExpense>>
    {
        /// <summary>
        /// CurrencyType must be loaded on every row because its ShortDescription is read without a
        /// null check, and ExpenseType is exposed as its byte value. Fee and FeeUsd come from the
        /// estimated fee, and the USD columns copy the stored USD amounts with no conversion here.
        /// </summary>
        public void Handle(IEnumerable<ProjectExpense> response)
        {
            Content = response.Select(pe => new ProjectExpenseDetailAdvancedListItem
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
                RealUsd = pe.RealSupplierPaymentUsd,
            }).ToList();
        }

        /// <summary>
        /// Null until Handle runs; each call replaces the list.
        /// </summary>
        public List<ProjectExpenseDetailAdvancedListItem> Content { get; private set; }
    }
}
