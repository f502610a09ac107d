/*
 * Update payload: the create fields plus the ProjectExpenseId being edited.
 */
namespace UseCasesDTOs.ProjectExpense;

public class ProjectExpenseUpdateData : ProjectExpenseCreateData
{
    public int ProjectExpenseId { get; set; }
}
