/*
 * Deletes one employee document and records the deletion. Handle loads the document with its
 * Employee and DocumentType and checks that the logged-in user exists and is not Deleted. It then
 * removes the document, commits through the unit of work, and publishes a deletion event carrying
 * the document and the user's employee full name. The delete log handler consumes that event to
 * write the audit entry.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeDocumentUseCases.Notifications;
using UseCases.EmployeeDocumentUseCases.Requests;

namespace UseCases.EmployeeDocumentUseCases.RequestHandlers;

/// <summary>
/// Interactor para eliminar documento
/// </summary>
public class EmployeeDocumentDeleteInteractor : AsyncRequestHandler<EmployeeDocumentDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public EmployeeDocumentDeleteInteractor(
        ITelnelorRepository repository,
        IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    /// <summary>
    /// Método que elimina el documento de la base de datos
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <exception cref="GeneralException"></exception>
    protected override async Task Handle(EmployeeDocumentDeleteInputPort request, CancellationToken cancellationToken)
    {

        try
        {
            
            // Employee and DocumentType are included because the event published after the delete
            // serializes the document and reads Employee.FullName.
            var employeeDocument = await _repository.SingleOrDefault<EmployeeDocument>(
                              specification: document => document.Id == request.EmployeeDocumentId,
                              includes: [new IncludeSpecificationBase<EmployeeDocument>(x => x.Employee),
                                         new IncludeSpecificationBase<EmployeeDocument>(x => x.DocumentType)]);
            if (employeeDocument == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // The user is checked after the document, so a missing document is reported first.
            // Both checks happen before anything is removed.
            var loggedUser = await _repository.SingleOrDefault<User>(
                              specification: p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                              includes: new IncludeSpecificationBase<User>(x => x.Employee));
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            _repository.Delete(employeeDocument);
            // The event is published only after the commit, so the audit entry is raised only once
            // the delete is saved. If SaveChangesAsync throws, no event is published.
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new EmployeeDocumentDeleteEvent(
                employeeDocument,
                 loggedUser.Employee.FullName), cancellationToken);

        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al eliminar el documento del colaborador", ex.Message);
        }
    }
}
