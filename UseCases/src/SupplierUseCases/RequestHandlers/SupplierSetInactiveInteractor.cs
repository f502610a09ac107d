/*
 * Deactivates one supplier. It loads the supplier unless it is marked Deleted, then loads the
 * requesting user along with their Employee. It sets Status to Inactive, saves, and publishes
 * SupplierSetInactiveEvent with the supplier and the employee's full name. An already Inactive
 * supplier is accepted, so repeating the call saves again and publishes another event.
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
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Specifications;

namespace UseCases.SupplierUseCases.RequestHandlers;

public class SupplierSetInactiveInteractor : AsyncRequestHandler<SupplierSetInactiveInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierSetInactiveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierSetInactiveInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // A Deleted supplier counts as missing, so it cannot be moved back to Inactive through
            // this handler.
            var supplier = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Supplier.Supplier>(t => t.Id == request.SupplierId && t.Status != GeneralStatusEnum.Deleted);
            if (supplier == null) throw new GeneralException("El registro no existe");

            // Obtener usuario que hizo la petición para la notificación
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee)
            );
            if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

            // Inactive is not the same as Deleted: the lookups in these handlers still find the
            // supplier, but SupplierSimpleListInteractor, which lists only Active suppliers,
            // leaves it out.
            supplier.Status = GeneralStatusEnum.Inactive;
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new SupplierSetInactiveEvent(supplier, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            // Every failure is rethrown as a GeneralException with the deactivation message and
            // the caught message.
            throw new GeneralException("Error al inactivar el proveedor", e.Message);
        }
    }
}
