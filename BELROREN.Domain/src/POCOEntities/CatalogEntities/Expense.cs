/*
 * Expense catalog entry tied to one GlobalExpense through GlobalExpenseId. Its ProjectExpense rows
 * sit in a collection that starts empty.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class Expense : BaseClass
    {
        public string Description { get; set; }
        public int GlobalExpenseId { get; set; }
        public GlobalExpense GlobalExpense { get; set; }
        public ICollection<Project.ProjectExpense> ProjectExpenses { get; set; } = new HashSet<Project.ProjectExpense>();
    }
}
