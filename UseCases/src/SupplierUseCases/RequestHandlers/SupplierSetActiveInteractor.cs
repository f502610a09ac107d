/*
 * Reactivates one supplier. It loads the supplier unless it is marked Deleted, then loads the
 * requesting user along with their Employee. It sets Status to Active, saves, and publishes
 * SupplierSetActiveEvent with the supplier and the employee's full name. An Inactive supplier and
 * an already Active one are treated the same, so repeating the call saves again and publishes
 * another event.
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

public class SupplierSetActiveInteractor : AsyncRequestHandler<SupplierSetActiveInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierSetActiveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierSetActiveInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Deleted suppliers are excluded here, so a soft-deleted record cannot be restored
            // through this handler.
            var supplier = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Supplier.Supplier>(t => t.Id == request.SupplierId && t.Status != GeneralStatusEnum.Deleted);
            if (supplier == null) throw new GeneralException("El registro no existe");

            // Obtener usuario que hizo la petición para la notificación
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee)
            );
            if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

            supplier.Status = GeneralStatusEnum.Active;
            await _unitOfWork.SaveChangesAsync();
            // The publish follows the save, so a failed save means no event is sent.
            await _mediator.Publish(new SupplierSetActiveEvent(supplier, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            // Every failure is rethrown as a new GeneralException with the activation message and
            // the caught message as its second argument, including the not-found and invalid-user
            // errors above.
            throw new GeneralException("Error al activar el proveedor", e.Message);
        }
    }
}
