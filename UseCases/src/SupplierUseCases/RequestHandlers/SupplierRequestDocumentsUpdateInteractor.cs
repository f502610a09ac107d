/*
 * Marks every non-deleted supplier whose documents are not complete as needing its file updated
 * for new requirements. Suppliers at No move to Incomplete, and their note is replaced with the
 * update text. Suppliers already at Incomplete get that text appended on a new line. All changes
 * are saved at once, then one event is published with the whole set and the requesting employee's
 * name.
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

public class SupplierRequestDocumentsUpdateInteractor : AsyncRequestHandler<SupplierRequestDocumentsUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierRequestDocumentsUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierRequestDocumentsUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Obtener usuario que hizo la petición para la notificación
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee)
            );
            if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

            // Deleted suppliers are left out; inactive suppliers are updated too.
            var suppliers = await _repository.Search<BELROREN.Domain.POCOEntities.Supplier.Supplier>(s => s.Documents != SupplierDocumentsEnum.Yes && s.Status != GeneralStatusEnum.Deleted);

            // The append runs again on each call. A supplier noted "X" becomes "X", a line break
            // and the update text after one run, and gains a second copy after another run. A
            // Documents value other than No or Incomplete is left unchanged but still goes into
            // the event.
            foreach (var supplier in suppliers)
            {
                if (supplier.Documents == SupplierDocumentsEnum.No)
                {
                    supplier.Documents = SupplierDocumentsEnum.Incomplete;
                    supplier.IncompleteDocumentsNotes = "Actualizar expediente con nuevos requerimientos";
                }
                else if (supplier.Documents == SupplierDocumentsEnum.Incomplete)
                {
                    supplier.IncompleteDocumentsNotes += "\r\nActualizar expediente con nuevos requerimientos";
                }
            }

            // One save covers every changed supplier. If no supplier matched, it still saves and
            // publishes an event with an empty set.
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new SupplierRequestDocumentsUpdatedEvent(suppliers, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            // Any failure, including the invalid-user error above, surfaces as a GeneralException
            // with the update message and the caught message.
            throw new GeneralException("Error al actualizar los proveedores", e.Message);
        }
    }
}
