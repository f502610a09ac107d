/*
 * Request to delete a client payment by id on behalf of the acting user; it has no response value.
 */
using MediatR;

namespace UseCases.ProjectClientPaymentUseCases.Requests;

public record ProjectClientPaymentDeleteInputPort(int ClientPaymentId, int LoggedUserId) : IRequest;
