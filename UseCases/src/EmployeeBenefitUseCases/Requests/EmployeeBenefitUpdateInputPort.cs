/*
 * MediatR request with no response value, sent to one handler with update data and LoggedUserId.
 */
using MediatR;
using UseCasesDTOs.EmployeeBenefit;

namespace UseCases.EmployeeBenefitUseCases.Requests
{
    public record EmployeeBenefitUpdateInputPort(
      EmployeeBenefitUpdateData UpdateData,
      int LoggedUserId)
      : IRequest;
}
