/*
 * Handles an approval request for one client invoice by loading the invoice and the logged-in
 * user, then checking that the invoice is Pending and that the user holds an admin profile. Only
 * after every check passes is the status changed, saved and announced. Any exception raised along
 * the way is rethrown as a single GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq.Expressions;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers;

/// <summary>
/// Approves a pending client invoice request: marks it RequestApproved, saves, then publishes an approval
/// event carrying the approver's full name.
/// </summary>
public class ClientInvoiceApproveRequestInteractor : AsyncRequestHandler<ClientInvoiceApproveRequestInputPort>
{
    /// <summary>
    /// Used to read both the invoice and the user; the status change itself is committed through
    /// _unitOfWork rather than through this field.
    /// </summary>
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;
    public ClientInvoiceApproveRequestInteractor(ITelnelorRepository repository,
        IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    protected override async Task Handle(ClientInvoiceApproveRequestInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var clientInvoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.ClientInvoiceId);
            if (clientInvoice is null)
            {
                throw new GeneralException("El registro no existe");
            }
            // Only Pending requests can move on; any other status, including RequestApproved, is
            // rejected, so approving twice fails.
            if (clientInvoice.Status != BELROREN.Domain.Enums.InvoiceStatusEnum.Pending)
            {
                throw new GeneralException("La solicitud de factura tiene un status que no permite la acción");
            }
            // Users whose status is Deleted are treated as not found.
            var user = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                [
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>()
                    {
                        // Both include specifications start from Employee. The first loads the
                        // employee's primary Profile; the second loads ExtraProfiles and then each
                        // extra profile's Profile, so every ShortName read below is available.
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).Profile }
                    },
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>()
                    {
                        Include = p => p.Employee,
                        ThenIncludes = {
                            e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).ExtraProfiles,
                            p => (p as BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile).Profile
                        }
                    }
                ]);
            if (user is null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }
            // Gathers the primary and extra profile short names. Primary "Sales" with extras
            // ["Operational_Admin"] gives ["Sales","Operational_Admin"]; All is false there, so
            // the user may act. Primary "Sales" with no extras makes All true, which throws.
            var profileList = new List<string>(){ user.Employee.Profile.ShortName };
            profileList.AddRange(user.Employee.ExtraProfiles.Select(e =>  e.Profile.ShortName));
            if (profileList.All(u => u != "Admin" && u != "Operational_Admin"))
            {
                throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
            }
            // The status is set only after every check above has passed.
            clientInvoice.Status = BELROREN.Domain.Enums.InvoiceStatusEnum.RequestApproved;
            await _unitOfWork.SaveChangesAsync();
            // Publishing runs after the save, so handlers see a committed RequestApproved invoice; if
            // publishing throws, the status change is already persisted.
            await _mediator.Publish(new ClientInvoiceApproveRequestEvent(clientInvoice, user.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // This also catches the GeneralExceptions thrown above, so callers always receive this
            // general message with the inner message as the second argument.
            throw new GeneralException("Error al aprobar la solicitud de factura", ex.Message);
        }
    }
}
