/*
 * Soft-deletes a region: it checks that the region exists and is not already deleted, checks the
 * logged-in user, sets the status to Deleted and saves, then publishes a RegionDeletedEvent with
 * the employee's full name. The row stays, and the region lookups shown here skip it by filtering
 * on status.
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

public class RegionDeleteInteractor : AsyncRequestHandler<RegionDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public RegionDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(RegionDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Deleting an already-deleted region is reported as not existing, since the filter
            // excludes Deleted status.
            var region = await _repository.SingleOrDefault<Region>(t => t.Id == request.RegionId && t.Status != GeneralStatusEnum.Deleted);

            if (region is null)
            {
                throw new GeneralException("El registro no existe");
            }

            // The region is checked before the user, so a missing region is reported even when the
            // user is also invalid.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser is null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Only the status changes; no explicit update call sits between this assignment and
            // SaveChangesAsync.
            region.Status = GeneralStatusEnum.Deleted;
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new RegionDeletedEvent(region, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // All errors, including the two not-found checks, leave as a GeneralException with the
            // original message as the second argument.
            throw new GeneralException("Error al eliminar el registro", ex.Message);
        }
    }
}
