/*
 * MediatR request holding only the user id, with no supplier id or output port.
 */
using MediatR;

namespace UseCases.SupplierUseCases.Requests;
public record SupplierRequestDocumentsUpdateInputPort(int LoggedUserId) : IRequest;
