/*
 * Removes one issue on behalf of a non-deleted logged-in user, then saves the change and publishes
 * a deleted event. The issue is loaded with its recognizance and that recognizance's project, so
 * the removed entity still holds both when it is handed to the event. The issue lookup runs before
 * the user check, so a missing issue is reported first.
 */
using MediatR;
using UseCases.RecognizanceIssueUseCases.Notifications;
using UseCases.RecognizanceIssueUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;

namespace UseCases.RecognizanceIssueUseCases.RequestHandlers;

public class RecognizanceIssueDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<RecognizanceIssueDeleteInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;

    protected override async Task Handle(RecognizanceIssueDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // ThenIncludes casts the included navigation to Recognizance in order to chain on to
            // its Project.
            RecognizanceIssue? recognizanceIssue = await _repository.SingleOrDefault<RecognizanceIssue>(p => p.Id == request.RecognizanceIssueId, new IncludeSpecificationBase<RecognizanceIssue>
            {
                Include = x => x.Recognizance,
                ThenIncludes = { x => (x as Recognizance)!.Project }
            });
            if (recognizanceIssue == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // This is the same user check as in creation: a Deleted status counts as missing, and
            // Employee is loaded so its FullName can be read.
            BELROREN.Domain.POCOEntities.User? loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            _repository.Delete(recognizanceIssue);

            // The save is awaited before publishing, so no deleted event is sent if persisting the
            // removal fails.
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new RecognizanceIssueDeletedEvent(recognizanceIssue, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            // Any earlier exception, including the not-found checks, is wrapped into one
            // GeneralException that keeps the original message.
            throw new GeneralException("Error al eliminar la observación de la solicitud de reconocimiento", e.Message);
        }
    }
}
