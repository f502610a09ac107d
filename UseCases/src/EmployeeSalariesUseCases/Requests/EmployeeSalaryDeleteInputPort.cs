/*
 * MediatR request with no response value, naming a salary id to delete and the logged user's id.
 */
using MediatR;
using UseCasesDTOs.EmployeeSalaries;

namespace UseCases.EmployeeSalariesUseCases.Requests;

public record EmployeeSalaryDeleteInputPort(int EmployeeSalaryId, int LoggedUserId) : IRequest;
