/*
 * Moves a client invoice from Draft to Requested for a user whose profiles allow it. Handle loads
 * the invoice and rejects it if it is missing or not in Draft. It then loads the signed-in user
 * with the employee's main and extra profiles and checks their short names. Only after every check
 * passes does it set the status and request date and save through the unit of work.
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
/// Turns a draft invoice (a clone or a re-invoice) into a request, dated now.
/// </summary>
public class ClientInvoiceSetRequestedInteractor : AsyncRequestHandler<ClientInvoiceSetRequestedInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;

    public ClientInvoiceSetRequestedInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
    }

    protected override async Task Handle(ClientInvoiceSetRequestedInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Looks up by id alone, with no status filter; a null result becomes the not-found
            // error.
            var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.InvoiceId)
                ?? throw new GeneralException("El registro no existe");

            // Only Draft may move on, so a second call on the same invoice fails here.
            if (invoice.Status != InvoiceStatusEnum.Draft)
                throw new GeneralException("La solicitud de factura tiene un status que no permite la acción");

            // Deleted users count as not found; both includes load the main and extra profiles
            // that the permission check reads.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.Profile } },
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile } })
                ?? throw new GeneralException("El usuario autenticado no es válido");

            // The main profile goes first and extra profiles are appended, so a user with two
            // extras yields three names.
            var profiles = new List<string> { user.Employee.Profile.ShortName };
            profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Passes if any name exactly matches one of the four listed, case-sensitive; for
            // example, main "Sales" plus extra "PMLeader" is allowed, while only "admin" is
            // rejected.
            if (profiles.All(p => p is not "Admin" and not "SubDirector" and not "PMLeader" and not "Director"))
                throw new GeneralException("El usuario no tiene permiso para la acción solicitada");

            invoice.Status = InvoiceStatusEnum.Requested;
            // DateTime.Now is the local server time, not UTC.
            invoice.RequestedDate = DateTime.Now;
            await _unitOfWork.SaveChangesAsync();
        }
        catch (Exception ex)
        {
            // Every failure, including the checks above, is rethrown as one general error, with
            // the inner message as the second argument.
            throw new GeneralException("Error al actualizar la factura como solicitada", ex.Message);
        }
    }
}
