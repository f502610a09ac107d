/*
 * Expense kinds as bytes; 0 is not a member, only 1 and 2.
 */
namespace BELROREN.Domain.Enums
{
    public enum ExpenseTypeEnum : byte
    {
        Estimated = 1,
        Real = 2
    }
}
