/*
 * Holds a project's id, name and status text, together with two decimal totals: an amount and its
 * expenses.
 */
namespace UseCasesDTOs.Project
{
    public class ProjectBalanceSimpleListItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public decimal Amount { get; set; }
        public decimal Expenses { get; set; }
    }
}
