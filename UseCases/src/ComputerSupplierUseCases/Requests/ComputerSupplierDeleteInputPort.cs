/*
 * Request with no response value, carrying a ComputerSupplier id and the acting user's id.
 */
using MediatR;

namespace UseCases.ComputerSupplierUseCases.Requests;

public record ComputerSupplierDeleteInputPort(int ComputerSupplierId, int LoggedUserId) : IRequest;
