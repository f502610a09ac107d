/*
 * Creates an Active country from the request after checking that the calling user exists and is
 * not Deleted, saves it, then publishes a creation event naming that user's employee. The
 * repository stages the insert and the unit of work commits it, so the event is published only
 * after the commit succeeds.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.CountryUseCases.Notifications;
using UseCases.CountryUseCases.Requests;

namespace UseCases.CountryUseCases.RequestHandlers;

public class CountryCreateInteractor : AsyncRequestHandler<CountryCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;
    public CountryCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(CountryCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The Employee include is needed because the event reads Employee.FullName. An unknown
            // or deleted user stops the handler before anything is staged.
            var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new BELROREN.Domain.Specifications.IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee))
                ?? throw new GeneralException("El usuario autenticado no es válido");

            var country = new Country
            {
                Description = request.Country.Description.Trim(),
                Abbrev = request.Country.Abbrev?.Trim(),
                Status = GeneralStatusEnum.Active
            };
            await _repository.Create(country);
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new CountryCreateEvent(country, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Every failure, including the invalid-user exception above, is rethrown as a generic
            // creation error with the original message.
            throw new GeneralException("Error al crear un nuevo registro", ex.Message);
        }
    }
}
