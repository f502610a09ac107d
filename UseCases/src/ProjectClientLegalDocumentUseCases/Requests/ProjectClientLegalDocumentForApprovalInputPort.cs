/*
 * Names the document to send for approval and the acting user.
 */
using MediatR;

namespace UseCases.ProjectClientLegalDocumentUseCases.Requests;

public record ProjectClientLegalDocumentForApprovalInputPort(int ClientLegalDocumentId, int LoggedUserId) : IRequest;
