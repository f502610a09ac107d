/*
 * Updates a region's descriptions: it loads the non-deleted region named by the request, checks
 * the logged-in user with its Employee, overwrites Description and ShortDescription with trimmed
 * values, saves, and publishes a RegionUpdatedEvent. Status is left untouched, and every exception
 * leaves as a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RegionUseCases.Notifications;
using UseCases.RegionUseCases.Requests;

namespace UseCases.RegionUseCases.RequestHandlers;

public class RegionUpdateInteractor : AsyncRequestHandler<RegionUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public RegionUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(RegionUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The id comes from the nested Region payload, not from a separate id field on the
            // request; a deleted region reads as not existing.
            var region = await _repository.SingleOrDefault<Region>(t => t.Id == request.Region.Id && t.Status != GeneralStatusEnum.Deleted);

            if (region is null)
            {
                throw new GeneralException("El registro no existe");
            }

            // The Employee include is required because the event reads
            // loggedUser.Employee.FullName.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser is null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Values are trimmed as on create, so "  North " becomes "North"; a null description
            // throws here and is wrapped by the catch.
            region.Description = request.Region.Description.Trim();
            region.ShortDescription = request.Region.ShortDescription.Trim();

            await _unitOfWork.SaveChangesAsync();

            // The event carries the modified region and the employee name and is published only
            // after the save completes.
            await _mediator.Publish(new RegionUpdatedEvent(region, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Not-found and invalid-user errors are rewrapped with this generic message, the
            // original text passed as the second argument.
            throw new GeneralException("Error al actualizar el registro", ex.Message);
        }
    }
}
