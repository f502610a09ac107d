/*
 * Moves a client invoice request to Pending for approval. The checks run in order: the invoice
 * must exist and be Requested or RequestRejected, the acting user must hold one of four profiles
 * among main and extra ones, and no observation may be unsolved. Only then are Status and
 * RequestedDate set, the change saved and ClientInvoicePendingRequestEvent published with the
 * employee's full name. Every error ends up wrapped in GeneralException.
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
/// Sends a client invoice request (new or returned) to approval, once its observations are
/// solved.
/// </summary>
public class ClientInvoicePendingRequestInteractor : AsyncRequestHandler<ClientInvoicePendingRequestInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientInvoicePendingRequestInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientInvoicePendingRequestInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // A missing invoice is detected before the user is loaded, so the status and
            // permission errors apply only to existing invoices.
            var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.ClientInvoiceId)
                ?? throw new GeneralException("El registro no existe");

            // Example: a RequestRejected invoice passes and can be resent; a Pending or Issued one
            // is refused.
            if (invoice.Status != InvoiceStatusEnum.Requested && invoice.Status != InvoiceStatusEnum.RequestRejected)
                throw new GeneralException("La solicitud de factura tiene un status que no permite la acción");

            // Deleted users count as not found; both includes load the main and extra profiles
            // that the permission check reads.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.Profile } },
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile } })
                ?? throw new GeneralException("El usuario autenticado no es válido");

            // The main profile comes first, then one entry per extra profile; duplicates do not
            // affect the check below.
            var profiles = new List<string> { user.Employee.Profile.ShortName };
            profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Example: a user whose main profile is outside the list but who holds an extra
            // "Director" profile passes; a user with no allowed name throws.
            if (profiles.All(p => p is not "Admin" and not "SubDirector" and not "PMLeader" and not "Director"))
                throw new GeneralException("El usuario no tiene permiso para la acción solicitada");

            // Any unsolved observation blocks the request; a request with none passes.
            var issues = await _repository.Search<ClientInvoiceIssue>(p => p.ClientInvoiceId == invoice.Id);
            if (issues.Any(i => i.Solved == false))
                throw new GeneralException("No se puede enviar la solicitud con observaciones de la revisión sin resolver");

            invoice.Status = InvoiceStatusEnum.Pending;
            // RequestedDate uses local server time and is refreshed on each resend, so a rejected
            // request that comes back here gets a new date.
            invoice.RequestedDate = DateTime.Now;
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new ClientInvoicePendingRequestEvent(invoice, user.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al enviar la solicitud de factura para aprobación", ex.Message);
        }
    }
}
