/*
 * Approves a pending supplier invoice on behalf of the logged-in user by moving its status from
 * Pending to ApprovedByOp. It loads the invoice by id and rejects it if it is missing or not
 * Pending. It then loads the user with the employee's main profile and extra profiles. The
 * approval goes ahead only if one of those profile short names is "Admin" or "Operational_Admin".
 * Only then is the status saved through the unit of work and an approval event published with the
 * invoice and the approver's full name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierInvoiceUseCases.Notifications;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.RequestHandlers;

public class
    SupplierInvoiceSetRequestApprovedInteractor : AsyncRequestHandler<SupplierInvoiceSetRequestApprovedInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierInvoiceSetRequestApprovedInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }


    protected override async Task Handle(SupplierInvoiceSetRequestApprovedInputPort request,
        CancellationToken cancellationToken)
    {
        try
        {
            //Datos de la factura
            var data = await _repository.SingleOrDefault<SupplierInvoice>(p => p.Id == request.SupplierInvoiceId);
            if (data == null) throw new GeneralException("El registro no existe");

            // Only Pending invoices pass, so repeating the request on an invoice already
            // ApprovedByOp fails here instead of saving and publishing again.
            if (data.Status != SupplierInvoiceStatusEnum.Pending)
                throw new GeneralException("La solicitud de factura tiene un status que no permite la acción");

            // Users whose status is Deleted are excluded, so they resolve to null and are rejected
            // below. Both include paths are needed for the profile check.
            var dataAuthorizer = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).Profile }
                },
                new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes =
                    {
                        e => (e as Employee).ExtraProfiles,
                        p => (p as EmployeeExtraProfile).Profile
                    }
                }
            );

            if (dataAuthorizer == null)
                throw new GeneralException("El usuario autenticado no es válido");

            //Deben tener algún permiso para la acción
            var userProfiles = new List<string> { dataAuthorizer.Employee.Profile.ShortName };
            // The list holds the main profile plus every extra profile, and the check below passes
            // if any one matches; for example, main "Viewer" with extra "Admin" is allowed.
            userProfiles.AddRange(dataAuthorizer.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            if (userProfiles.All(u => u != "Admin" && u != "Operational_Admin"))
                throw new GeneralException("El usuario no tiene permiso para la acción solicitada");

            //Actualiza estado
            data.Status = SupplierInvoiceStatusEnum.ApprovedByOp;
            // The save comes before the publish, so event handlers run after the new status is
            // stored, and a failing save means no event is published.
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(
                new SupplierInvoiceSetRequestApprovedEvent(data, dataAuthorizer.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // This also catches the GeneralExceptions thrown above, so callers always get this
            // outer message, with the original message passed as the second argument.
            throw new GeneralException("Error al aprobar lal solicitud de factura", ex.Message);
        }
    }
}
