/*
 * Request to cancel a client payment on behalf of the acting user; it has no response value.
 */
using MediatR;

namespace UseCases.ProjectClientPaymentUseCases.Requests;

public record ProjectClientPaymentCancelInputPort(int ClientPaymentId, int LoggedUserId) : IRequest;
