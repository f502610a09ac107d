/*
 * Update payload: the supplier payment create fields plus the payment's Id.
 */
namespace UseCasesDTOs.ProjectSupplierPayment;

public class ProjectSupplierPaymentUpdateData : ProjectSupplierPaymentCreateData
{
    public int Id { get; set; }
}
