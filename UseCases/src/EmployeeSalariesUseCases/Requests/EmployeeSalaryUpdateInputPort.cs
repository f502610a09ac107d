/*
 * MediatR request with no response value, pairing the logged user's id with an update DTO.
 */
using MediatR;
using UseCasesDTOs.EmployeeSalaries;

namespace UseCases.EmployeeSalariesUseCases.Requests;

public record EmployeeSalaryUpdateInputPort(int LoggedUserId, EmployeeSalaryUpdateDto Model) : IRequest;
