/*
 * Update payload: the create fields plus the Id of the payment.
 */
namespace UseCasesDTOs.ProjectClientPayment;

public class ProjectClientPaymentUpdateData : ProjectClientPaymentCreateData
{
    public int Id { get; set; }
}
