/*
 * Soft-deletes one supplier. It loads the supplier unless it is already marked Deleted, then loads
 * the requesting user along with their Employee. It sets the supplier's Status to Deleted, saves
 * through the unit of work, and publishes SupplierDeletedEvent with the supplier and the
 * employee's full name. The row stays in storage, and lookups that filter out Deleted stop finding
 * it.
 */
using BELROREN.Domain.Enums;
using System;
using System.Threading;
using System.Threading.Tasks;

using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.SupplierUseCases.Requests;
using UseCases.SupplierUseCases.Notifications;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;

namespace UseCases.SupplierUseCases.RequestHandlers;

public class SupplierDeleteInteractor : AsyncRequestHandler<SupplierDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // A supplier that is already Deleted counts as missing, so a second delete fails and
            // no second event is published.
            var supplier = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Supplier.Supplier>(t => t.Id == request.SupplierId && t.Status != GeneralStatusEnum.Deleted);
            if (supplier == null) throw new GeneralException("El registro no existe");

            // Obtener usuario que hizo la petición para la notificación
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee)
            );
            if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

            supplier.Status = GeneralStatusEnum.Deleted;
            // The save comes before the publish so notification handlers see the persisted status;
            // if the save throws, no event goes out.
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new SupplierDeletedEvent(supplier, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            // Every failure is rethrown as a new GeneralException with the delete message and the
            // caught message as its second argument, including the not-found and invalid-user
            // errors above.
            throw new GeneralException("Error al eliminar el proveedor", e.Message);
        }
    }
}
