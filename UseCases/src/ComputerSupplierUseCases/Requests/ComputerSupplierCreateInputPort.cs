/*
 * Request with no response value, carrying ComputerSupplier common data and the acting user's id.
 */
using MediatR;
using UseCasesDTOs.ComputerSupplier;

namespace UseCases.ComputerSupplierUseCases.Requests;

public record ComputerSupplierCreateInputPort(ComputerSupplierCommonData ComputerSupplier, int LoggedUserId) : IRequest;
