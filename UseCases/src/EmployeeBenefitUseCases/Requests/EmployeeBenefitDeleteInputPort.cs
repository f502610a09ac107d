/*
 * MediatR request with no return value, carrying a benefit id and the logged-in user's id.
 */
using MediatR;

namespace UseCases.EmployeeBenefitUseCases.Requests
{
    public record EmployeeBenefitDeleteInputPort(int Id, int LoggedUserId) : IRequest;
}
