/*
 * Soft-deletes a country. It loads the country and the calling user, both of which must exist and
 * not be Deleted, sets the country's status to Deleted, commits through the unit of work and
 * publishes a deletion event with the user's employee name. The row stays in storage, so list
 * queries that filter out Deleted, such as the advanced list, stop returning it.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.CountryUseCases.Notifications;
using UseCases.CountryUseCases.Requests;

namespace UseCases.CountryUseCases.RequestHandlers;

public class CountryDeleteInteractor : AsyncRequestHandler<CountryDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;
    public CountryDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(CountryDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // A country already marked Deleted counts as missing, so deleting the same id a second
            // time fails.
            var country = await _repository.SingleOrDefault<Country>(t => t.Id == request.CountryId && t.Status != GeneralStatusEnum.Deleted)
                ?? throw new GeneralException("El registro no existe");

            var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new BELROREN.Domain.Specifications.IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee))
                ?? throw new GeneralException("El usuario autenticado no es válido");

            country.Status = GeneralStatusEnum.Deleted;
            _repository.Update(country);
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new CountryDeleteEvent(country, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Not-found and invalid-user errors also end up wrapped here, keeping their message.
            throw new GeneralException("Error al eliminar el registro", ex.Message);
        }
    }
}
