/*
 * Changes the description of a recognizance issue for a user and announces the change. It loads
 * the issue with its recognizance and project, and the non-deleted acting user with its employee.
 * It writes the new description only when it really differs, saves through the unit of work, then
 * publishes a notification naming the employee.
 */
using BELROREN.Domain.Interfaces;

using BELROREN.Domain.Exceptions;

using UseCases.RecognizanceIssueUseCases.Requests;

using MediatR;

using UseCases.RecognizanceIssueUseCases.Notifications;

using BELROREN.Domain.Specifications;

using BELROREN.Domain.POCOEntities;

using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.RecognizanceIssueUseCases.RequestHandlers;

public class RecognizanceIssueUpdateInteractor : AsyncRequestHandler<RecognizanceIssueUpdateInputPort>
{
  private readonly ITelnelorRepository _repository;
  private readonly IUnitOfWork _unitOfWork;
  private readonly IMediator _mediator;
  public RecognizanceIssueUpdateInteractor(ITelnelorRepository repository,
    IUnitOfWork unitOfWork,
    IMediator mediator)
  {
    _repository = repository;
    _unitOfWork = unitOfWork;
    _mediator = mediator;
  }
  protected override async Task Handle(RecognizanceIssueUpdateInputPort request, CancellationToken cancellationToken)
  {
    try
    {

      RecognizanceIssue? recognizanceIssue = await _repository.SingleOrDefault<RecognizanceIssue>(p => p.Id == request.RecognizanceIssue.Id, new IncludeSpecificationBase<RecognizanceIssue>[]
      {
        new(){ Include=x=>x.Recognizance, ThenIncludes={ x=>(x as Recognizance).Project } }
      });
      if (recognizanceIssue == null) { throw new GeneralException("El registro no existe"); }

      User? logged = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>[]
      {
        new(x=>x.Employee)
      });
      if (logged == null) { throw new GeneralException("El usuario registrado no existe"); }

      // The comparison ignores letter case and surrounding spaces. A stored "Falta firma" and a
      // requested " falta firma " count as equal, so nothing is saved or published and that edit
      // is dropped.
      if (recognizanceIssue.Description.ToLower().Trim() != request.RecognizanceIssue.Description.ToLower().Trim())
      {
        recognizanceIssue.Description = request.RecognizanceIssue.Description;
        await _unitOfWork.SaveChangesAsync();
        // The event is published only after the save succeeds. It receives the tracked entity,
        // which already holds the new description.
        await _mediator.Publish(new RecognizanceIssueUpdatedEvent(recognizanceIssue, logged.Employee.FullName), cancellationToken);
      }
    }
    catch (Exception ex)
    {
      // Any failure, including the not-found checks above, surfaces as this GeneralException
      // carrying the inner message.
      throw new GeneralException("Error al actualizar la observación de la solicitud de reconocimiento", ex.Message);
    }

  }
}
