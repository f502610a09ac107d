using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeDocumentUseCases.Notifications;
using UseCases.EmployeeDocumentUseCases.Requests;

namespace UseCases.EmployeeDocumentUseCases.RequestHandlers;

/// <summary>
/// Interactor para crear registro
/// </summary>
public class EmployeeDocumentCreateInteractor : AsyncRequestHandler<EmployeeDocumentCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public EmployeeDocumentCreateInteractor(
        ITelnelorRepository repository,
        IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    /// <summary>
    /// Método que guarda los datos en la base de datos
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <exception cref="GeneralException"></exception>
    protected override async Task Handle(EmployeeDocumentCreateInputPort request, CancellationToken cancellationToken)
    {

        try
        {
            // Employee is included because the audit event below reads
            // loggedUser.Employee.FullName; a user marked Deleted counts as missing.
            var loggedUser = await _repository.SingleOrDefault<User>(
                              specification: p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                              includes: new IncludeSpecificationBase<User>(x => x.Employee));
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            // The three lookups run in order and the first one that fails stops the handler, so
            // nothing is written unless the user, employee and document type all exist and are not
            // Deleted.
            var employee = await _repository.SingleOrDefault<Employee>(
                specification: e => e.Id == request.EmployeeDocument.EmployeeId && e.Status != BELROREN.Domain.Enums.EmployeeStatusEnum.Deleted);
            if (employee == null)
            {
                throw new GeneralException("El colaborador no es válido");
            }

            var documentType = await _repository.SingleOrDefault<EmployeeDocumentType>(
                specification: t => t.Id == request.EmployeeDocument.DocumentTypeId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
            if (documentType == null)
            {
                throw new GeneralException("El tipo de documento no es válido");
            }

            // The loaded Employee and DocumentType entities are attached rather than the raw ids,
            // so the event handler can read Document.Employee.FullName.
            var employeeDocument = new EmployeeDocument()
            {
                FileName = request.EmployeeDocument.FileName,
                FilePath = request.EmployeeDocument.FilePath,
                Comments = request.EmployeeDocument.Comments,
                Employee = employee,
                DocumentType = documentType
            };
            await _repository.Create(employeeDocument);
            // The event is published only after the save succeeds, so the audit entry sees the
            // stored document and its Id.
            await _unitOfWork.SaveChangesAsync();

            // If publishing fails, the document stays saved but the caller still receives an
            // error, because the catch below wraps every exception.
            await _mediator.Publish(new EmployeeDocumentCreateEvent(
                employeeDocument,
                 loggedUser.Employee.FullName), cancellationToken);

        }
        catch (Exception ex)
        {
            // The validation messages thrown above are also wrapped here, so callers see this
            // general message with the specific reason as the inner message.
            throw new GeneralException("Error al registrar el documento del colaborador", ex.Message);
        }

    }
}
