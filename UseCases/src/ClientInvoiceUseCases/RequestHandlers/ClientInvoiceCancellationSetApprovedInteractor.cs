/*
 * Approves a pending client invoice cancellation. It loads the cancellation record with its
 * invoice and checks that the invoice is in CancelRequested status. It then loads the logged-in
 * user with their main and extra profiles and requires one of three admin-type profile names. On
 * success it sets the invoice to Canceled, saves through the unit of work, and publishes an
 * approval event carrying the record and the approver's full name.
 */
using System.Linq.Expressions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;

using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers;

public class ClientInvoiceCancellationSetApprovedInteractor : AsyncRequestHandler<ClientInvoiceCancellationSetApprovedInputPort>
{
    #region Constructors
    
    public ClientInvoiceCancellationSetApprovedInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    
    #endregion
    
    #region Enums

    #endregion

    #region Fields

    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    #endregion

    #region Properties

    #endregion

    #region Protected methods

    protected override async Task Handle(ClientInvoiceCancellationSetApprovedInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Looks up the cancellation by invoice id, eagerly including ClientInvoice so the
            // status check and the status change below can reach it.
            var objectForSave = await _repository.SingleOrDefault<ClientInvoiceCanceled>(
                n => n.ClientInvoiceId == request.InvoiceId, 
                new IncludeSpecificationBase<ClientInvoiceCanceled>(n => n.ClientInvoice));
            
            if (objectForSave == null)
                throw new GeneralException("El registro no existe");
            
            if (objectForSave.ClientInvoice.Status != InvoiceStatusEnum.CancelRequested)
                throw new GeneralException("La factura tiene un status que no permite la acción");
            
            // Deleted users are treated as not found. The two include specifications load
            // Employee.Profile and each ExtraProfiles entry's Profile, which the profile name list
            // below reads.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } });
            
            if (user == null)
                throw new GeneralException("El usuario autenticado no es válido");
            
            // Lists the main profile first, then each extra profile's short name; duplicates do no
            // harm since only membership is tested. Example: main "Sales" with extras ["Admin"]
            // gives ["Sales", "Admin"], so All returns false and access is granted.
            var allProfileNames = new List<string> { user.Employee.Profile.ShortName };
            allProfileNames.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Access is granted if the main profile or any extra profile is Admin,
            // Operational_Admin or NORVATEC_Financial_Controller. The request is refused only when none
            // of them matches.
            if (allProfileNames.All(p => p is not "Admin" and not "Operational_Admin" and not "NORVATEC_Financial_Controller"))
                throw new GeneralException("El usuario no tiene permisos para la acción solicitada");
            
            // The status is changed on the included invoice, then Update is called on the
            // cancellation record before saving.
            objectForSave.ClientInvoice.Status = InvoiceStatusEnum.Canceled;
            _repository.Update(objectForSave);
            await _unitOfWork.SaveChangesAsync();

            // Publishing comes only after SaveChangesAsync returns, so a failed save raises no
            // event.
            await _mediator.Publish(new ClientInvoiceCancellationSetApprovedEvent(objectForSave, user.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Even the GeneralExceptions thrown above are caught and rewrapped here, and only the
            // original message is passed on, not the exception object.
            throw new GeneralException("Error al aprobar la solicitud de cancelación", ex.Message);
        }
    }
    #endregion
}
