/*
 * MediatR request carrying an employee id, supplier text and the logged user id; it declares no
 * response value.
 */
using MediatR;

namespace UseCases.EmployeeComputerSupplyLogUseCases.Requests;

public record EmployeeComputerSupplyLogCreateInputPort(int EmployeeId, string ComputerSupplier, int LoggedUserId) : IRequest;
