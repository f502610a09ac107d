/*
 * Registers a new currency type on behalf of a logged-in user. It loads the user with its Employee
 * and rejects duplicates by description and by short description. It then stages the currency type
 * and a matching history row in the repository and commits both with one SaveChangesAsync. Only
 * after that commit does it publish a CurrencyTypeCreateEvent. Every failure, including the
 * validation ones, surfaces as a GeneralException wrapping the inner message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;
using UseCases.CurrencyTypeUseCases.Requests;

namespace UseCases.CurrencyTypeUseCases.RequestHandlers;

public class CurrencyTypeCreateInteractor : AsyncRequestHandler<CurrencyTypeCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public CurrencyTypeCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(CurrencyTypeCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The Employee include is needed because the employee's FullName is read for the
            // history Action text and for the published event.
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee)
            );
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // The match ignores case and the input's surrounding spaces, and soft-deleted rows do
            // not count: a deleted "Euro" can be created again, but " euro " is rejected while a
            // live "Euro" exists.
            var exists = await _repository.Search<CurrencyType>(p => p.Description.ToLower() == request.CreateData.Description.Trim().ToLower()
                        && p.Status != GeneralStatusEnum.Deleted);
            if (exists.Any())
            {
                throw new GeneralException("Existe un registro con la misma descripción");
            }

            var existsShortDescription = await _repository.Search<CurrencyType>(
                p => p.ShortDescription.ToLower() == request.CreateData.ShortDescription.Trim().ToLower()
                             && p.Status != GeneralStatusEnum.Deleted);
            if (existsShortDescription.Any())
            {
                throw new GeneralException("Existe un registro con la misma descripción corta");
            }

            var currencyType = new CurrencyType()
            {
                Description = request.CreateData.Description.Trim(),
                ShortDescription = request.CreateData.ShortDescription.Trim().ToUpper(),
                UsdExchange = request.CreateData.UsdExchange,
                LastUpdate = DateTime.Now,
                Status = GeneralStatusEnum.Active
            };
            await _repository.Create(currencyType);

            var history = new CurrencyTypeHistory()
            {
                Description = currencyType.Description.Trim(),
                ShortDescription = currencyType.ShortDescription.Trim().ToUpper(),
                UsdExchange = currencyType.UsdExchange,
                LastUpdate = DateTime.Now,
                Action = "Creado por " + loggedUser.Employee.FullName
            };
            await _repository.Create(history);

            // The two Create calls only stage rows; this single save persists the currency type
            // and its history together, and the event below is published only after the save
            // succeeds.
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new CurrencyTypeCreateEvent(currencyType, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            throw new GeneralException("Error al registrar un nuevo tipo de moneda", e.Message);
        }
    }
}
