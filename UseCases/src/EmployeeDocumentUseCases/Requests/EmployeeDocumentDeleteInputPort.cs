/*
 * MediatR request to delete an employee document by its id, together with the logged-in user's id.
 */
using MediatR;

namespace UseCases.EmployeeDocumentUseCases.Requests;

public record EmployeeDocumentDeleteInputPort( int EmployeeDocumentId, int LoggedUserId ) : IRequest;
