/*
 * Registers a new file against an existing client legal document. The handler first loads the
 * document with its Project, then the logged-in user with its Employee, and rejects either one if
 * it is missing. It then builds the file entity, creates it and saves it through the unit of work.
 * Only after the save does it publish a creation event carrying the file and the employee's full
 * name. Any failure along the way surfaces as one GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectClientLegalDocumentFilesUseCases.Notifications;
using UseCases.ProjectClientLegalDocumentFilesUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.RequestHandlers;

public class ClientLegalDocumentFileCreateInteractor : AsyncRequestHandler<ClientLegalDocumentFileCreateInputPort>
{
    #region Injection

    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientLegalDocumentFileCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    #endregion

    protected override async Task Handle(ClientLegalDocumentFileCreateInputPort request,
        CancellationToken cancellationToken)
    {
        try
        {
            // Project is eagerly loaded alongside the document, and the file built below
            // references this same loaded instance.
            var clientLegalDocument = await _repository.SingleOrDefault<ProjectClientLegalDocument>(
                p => p.Id == request.ClientLegalDocumentId,
                new IncludeSpecificationBase<ProjectClientLegalDocument>(x => x.Project));

            if (clientLegalDocument is null)
            {
                throw new GeneralException(
                    "El contrato no es válido");
            }
            
            // Employee is included because its FullName is read for the event; a user whose Status
            // is Deleted is treated the same as one not found.
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser is null)
            {
                throw new GeneralException(
                    "El usuario autenticado no es válido");
            }

            var documentFile = new ClientLegalDocumentFile
            {
                FileName = request.DocumentFile.FileName,
                FilePath = request.DocumentFile.FilePath,
                Comments = request.DocumentFile.Comments,
                ClientLegalDocument = clientLegalDocument
            };

            await _repository.Create(documentFile);
            // The save runs before Publish, so event handlers receive a file that is already
            // persisted; if the save throws, no event is sent.
            await _unitOfWork.SaveChangesAsync();
            
            await _mediator.Publish(
                new ClientLegalDocumentFileCreateEvent(documentFile, loggedUser.Employee.FullName),
                cancellationToken);
        }
        catch (Exception e)
        {
            // This also catches the GeneralExceptions thrown above, so their specific messages
            // survive only as the inner message text beneath this generic one.
            throw new GeneralException(
                $"Error al registrar el archivo del contrato del cliente",
                e.Message);
        }
    }
}
