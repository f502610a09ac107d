using MediatR;


namespace UseCases.EmployeeSalariesUseCases.Requests;

/// <summary>
/// Modelo de los datos de entrada de caso de uso Create
/// </summary>
public record EmployeeSalaryCreateInputPort(
    int LoggedUserId,
    UseCasesDTOs.EmployeeSalaries.EmployeeSalaryCommonDto Model) : IRequest;
