/*
 * Renames an existing computer supplier. It finds the supplier by the Id inside the request's
 * supplier data, skipping Deleted ones, and checks that the logged-in user exists and is not
 * Deleted. It replaces only the Description with a trimmed copy, commits through the unit of work,
 * and then publishes an update event naming the user's employee. Status and the other fields of
 * the stored supplier stay as they were.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ComputerSupplierUseCases.Notifications;
using UseCases.ComputerSupplierUseCases.Requests;

namespace UseCases.ComputerSupplierUseCases.RequestHandlers;

public class ComputerSupplierUpdateInteractor : AsyncRequestHandler<ComputerSupplierUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ComputerSupplierUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    
    protected override async Task Handle(ComputerSupplierUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Only the loaded entity is saved; the incoming object supplies just its Id and
            // Description.
            var computerSupplier = await _repository.SingleOrDefault<ComputerSupplier>(t => t.Id == request.ComputerSupplier.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
            if (computerSupplier == null)
            {
                throw new GeneralException("El registro no existe");
            }
            
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(u => u.Employee));
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }
        
            // Trim turns input such as " Supplier A " into "Supplier A". A null Description throws
            // here and is handled by the catch below.
            computerSupplier.Description = request.ComputerSupplier.Description.Trim();
            _repository.Update(computerSupplier);
            await _unitOfWork.SaveChangesAsync();
            
            var notification = new ComputerSupplierUpdateEvent(computerSupplier,loggedUser.Employee!.FullName!);
            await _mediator.Publish(notification, cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al actualizar el medio de aceptación", ex.Message);
        }
    }
}
