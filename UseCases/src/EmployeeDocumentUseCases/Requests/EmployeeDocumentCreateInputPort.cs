/*
 * MediatR request to create an employee document from input data, together with the logged-in
 * user's id.
 */
using MediatR;
using UseCasesDTOs.EmployeeDocument;

namespace UseCases.EmployeeDocumentUseCases.Requests;

public record EmployeeDocumentCreateInputPort( EmployeeDocumentCreateData EmployeeDocument, int LoggedUserId ) : IRequest;
