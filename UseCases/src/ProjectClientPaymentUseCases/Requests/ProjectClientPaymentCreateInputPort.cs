/*
 * Request to add a client payment under the given client legal document, made by the acting user.
 */
using MediatR;
using UseCasesDTOs.ProjectClientPayment;

namespace UseCases.ProjectClientPaymentUseCases.Requests;

public record ProjectClientPaymentCreateInputPort(ProjectClientPaymentCreateData ClientPayment, int ClientLegalDocumentId, int LoggedUserId) : IRequest;
