/*
 * MediatR request carrying the editable benefit data and the logged-in user's id.
 */
using MediatR;
using UseCasesDTOs.EmployeeBenefit;

namespace UseCases.EmployeeBenefitUseCases.Requests
{
    public record EmployeeBenefitCreateInputPort(EmployeeBenefitCommonEditableData CreateData, int LoggedUserId) : IRequest;
}
