/*
 * Creates a region: it loads the logged-in user with its Employee included, builds an active
 * Region from trimmed input, saves it through the unit of work, then publishes a
 * RegionCreatedEvent naming the employee. Saving happens before publishing, so event handlers
 * receive a region that has already been saved; any exception is wrapped in a GeneralException.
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

public class RegionCreateInteractor : AsyncRequestHandler<RegionCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public RegionCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(RegionCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The Employee include is needed because the event later reads
            // loggedUser.Employee.FullName; a soft-deleted user counts as invalid.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser is null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // Both descriptions are trimmed, so "  North " is stored as "North"; a null
            // description would throw on Trim and be wrapped by the catch below.
            var region = new Region
            {
                Description = request.Region.Description.Trim(),
                ShortDescription = request.Region.ShortDescription.Trim(),
                Status = GeneralStatusEnum.Active
            };

            await _repository.Create(region);
            await _unitOfWork.SaveChangesAsync();

            // If publishing fails, the region is already saved, yet the caller still receives the
            // error from the catch.
            await _mediator.Publish(new RegionCreatedEvent(region, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Validation failures from above are rewrapped here too, with the original message
            // passed as the second argument.
            throw new GeneralException("Error al crear un nuevo registro", ex.Message);
        }
    }
}
