/*
 * Groups Expense entries in a collection that starts empty, and carries an OnlyForPSPM flag.
 */
namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class GlobalExpense : BaseClass
    {
        public string Description { get; set; }
        public bool OnlyForPSPM { get; set; }
        public ICollection<Expense> Expenses { get; set; } = new HashSet<Expense>();
    }
}
