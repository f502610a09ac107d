/*
 * Creates a unit. It checks that the logged user exists and is not deleted, builds the entity as
 * active, persists it through the repository and unit of work, then publishes a create
 * notification that the log handler turns into an event-log entry. Publishing comes only after
 * SaveChangesAsync returns, so a failed save logs nothing.
 */
using UseCases.TelnelorUnitUseCases.Notifications;
using UseCases.TelnelorUnitUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;

namespace UseCases.TelnelorUnitUseCases.RequestHandlers;

public class TelnelorUnitCreateInteractor : AsyncRequestHandler<TelnelorUnitCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public TelnelorUnitCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(TelnelorUnitCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The include specification loads Employee because the employee's full name becomes
            // the event's author below.
            User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted
            , new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // The request's Description maps to CommercialName. ShortName uses ?. so a null stays
            // null, while Description and SimpleViewName are trimmed directly, so a null in either
            // throws and ends in the catch below.
            TelnelorUnit scheme = new()
            {
                CommercialName = request.TelnelorUnit.Description.Trim(),
                ShortName = request.TelnelorUnit.ShortName?.Trim(),
                SimpleViewName = request.TelnelorUnit.SimpleViewName.Trim(),
                Status = BELROREN.Domain.Enums.GeneralStatusEnum.Active
            };

            await _repository.Create(scheme);
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new TelnelorUnitCreateEvent(scheme, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Any failure, including the invalid-user exception, is rewrapped with the creation
            // message and the inner message as the second argument.
            throw new GeneralException("Error al generar un nuevo registro", ex.Message);
        }
    }
}
