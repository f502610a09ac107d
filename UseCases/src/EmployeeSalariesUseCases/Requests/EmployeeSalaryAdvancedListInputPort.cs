using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.HumanResources;

namespace UseCases.EmployeeSalariesUseCases.Requests;
/// <summary>
/// Modelo de los datos de entrada de caso de uso AdvancedList
/// </summary>
public record EmployeeSalaryAdvancedListInputPort(
    int EmployeeId,
    IOutputPort<IEnumerable<EmployeeSalary>?> OutputPort) : IRequest;
