/*
 * Soft-deletes a computer supplier: the row is kept and its status is set to Deleted, which hides
 * it from every lookup in these handlers that filters out that status. Both the supplier and the
 * logged-in user must exist and not be Deleted before anything changes. A deletion event naming
 * the user's employee is published only after the unit of work commits.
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

public class ComputerSupplierDeleteInteractor : AsyncRequestHandler<ComputerSupplierDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ComputerSupplierDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    
    protected override async Task Handle(ComputerSupplierDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // A supplier already marked Deleted matches nothing here, so deleting the same
            // supplier twice fails with the not-exists message.
            var computerSupplier = await _repository.SingleOrDefault<ComputerSupplier>(t => t.Id == request.ComputerSupplierId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
            if (computerSupplier == null)
            {
                throw new GeneralException("El registro no existe");
            }

            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(u => u.Employee));
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }
        
            // Changing Status, rather than removing the entity, is the whole delete. Update stages
            // the change and SaveChangesAsync writes it.
            computerSupplier.Status = BELROREN.Domain.Enums.GeneralStatusEnum.Deleted;
            _repository.Update(computerSupplier);
            await _unitOfWork.SaveChangesAsync();
            
            var notification = new ComputerSupplierDeleteEvent(computerSupplier,loggedUser.Employee!.FullName!);
            await _mediator.Publish(notification, cancellationToken);
        }
        catch (Exception ex)
        {
            // Errors thrown above, including the two validation errors, are rewrapped here, and
            // only their message is kept.
            throw new GeneralException("Error al eliminar el registro", ex.Message);
        }
    }
}
