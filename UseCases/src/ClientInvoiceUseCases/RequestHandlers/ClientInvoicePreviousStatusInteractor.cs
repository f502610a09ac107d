/*
 * Steps a client invoice back one status. It loads the invoice, then the acting user with main and
 * extra profiles, and requires an Admin profile among them. It then maps the current status to its
 * predecessor, saves the new status and publishes ClientInvoicePreviousStatusEvent with the
 * employee's full name. Statuses with no predecessor in the map, such as Requested and the
 * cancellation states, are refused. Errors leave as GeneralException wrapping the inner message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers;

/// <summary>
/// Moves a client invoice one step back along its flow (request, approval, issue, delivery,
/// payment). Only an Admin may do it.
/// </summary>
public class ClientInvoicePreviousStatusInteractor : AsyncRequestHandler<ClientInvoicePreviousStatusInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientInvoicePreviousStatusInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientInvoicePreviousStatusInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.InvoiceId)
                ?? throw new GeneralException("El registro no existe");

            // Deleted users count as not found; both includes load the main and extra profiles
            // that the permission check reads.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.Profile } },
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile } })
                ?? throw new GeneralException("El usuario autenticado no es válido");

            var profiles = new List<string> { user.Employee.Profile.ShortName };
            profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Passes when any entry, main or extra, is exactly "Admin"; the comparison is
            // case-sensitive.
            if (profiles.All(p => p != "Admin"))
                throw new GeneralException("El usuario no tiene permiso para la acción solicitada");

            // RequestApproved and RequestRejected both go back to Pending, and Pending goes back
            // to Requested, never to the rejected state. Example: Paid becomes Delivered, a second
            // call gives Approved, then Issued.
            InvoiceStatusEnum? previous = invoice.Status switch
            {
                InvoiceStatusEnum.Pending => InvoiceStatusEnum.Requested,
                InvoiceStatusEnum.RequestApproved => InvoiceStatusEnum.Pending,
                InvoiceStatusEnum.RequestRejected => InvoiceStatusEnum.Pending,
                InvoiceStatusEnum.Issued => InvoiceStatusEnum.RequestApproved,
                InvoiceStatusEnum.Approved => InvoiceStatusEnum.Issued,
                InvoiceStatusEnum.Delivered => InvoiceStatusEnum.Approved,
                InvoiceStatusEnum.Paid => InvoiceStatusEnum.Delivered,
                _ => null
            };
            // Requested is the first step, so it maps to null here along with every status the
            // switch does not list.
            if (previous is null)
                throw new GeneralException("La factura tiene un status que no permite la acción");

            // Only Status changes; RequestedDate and the other fields keep their values.
            invoice.Status = previous.Value;
            // The event goes out after the save, with the invoice already holding the earlier
            // status.
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new ClientInvoicePreviousStatusEvent(invoice, user.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al regresar la factura a su status anterior", ex.Message);
        }
    }
}
