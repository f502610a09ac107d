/*
 * Request with no response value, carrying ComputerSupplier update data and the acting user's id.
 */
using MediatR;
using UseCasesDTOs.ComputerSupplier;

namespace UseCases.ComputerSupplierUseCases.Requests;

public record ComputerSupplierUpdateInputPort(ComputerSupplierUpdateData ComputerSupplier, int LoggedUserId) : IRequest;
