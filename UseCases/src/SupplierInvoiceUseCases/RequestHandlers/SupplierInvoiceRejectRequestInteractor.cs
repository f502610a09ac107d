/*
 * Rejects a supplier invoice request. It loads the invoice and checks that its status allows
 * rejection, then loads the logged-in user with their profiles and requires at least one unsolved
 * issue on the invoice. It checks the user's profile against a set that depends on the invoice
 * status, sets the status to Rejected, saves, and then publishes an event. Any failure along the
 * way is rethrown as one wrapping GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierInvoiceUseCases.Notifications;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler for the reject request; it returns no value.
    /// </summary>
    public class SupplierInvoiceRejectRequestInteractor : AsyncRequestHandler<SupplierInvoiceRejectRequestInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public SupplierInvoiceRejectRequestInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }
        protected override async Task Handle(SupplierInvoiceRejectRequestInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoice>(p => p.Id == request.SupplierInvoiceId) ?? throw new GeneralException("El registro no existe");
                // Only Pending and ApprovedByOp invoices can be rejected, and any other status
                // throws before the user is loaded.
                if ((new[]
                {
                    SupplierInvoiceStatusEnum.Pending,
                    SupplierInvoiceStatusEnum.ApprovedByOp
                }).Any(s => s == entity.Status) == false)
                {
                    throw new GeneralException("La solicitud tiene un status que no permite la acción");
                }
                // Users with status Deleted count as not found. Both includes are needed because the
                // profile checks below read Employee.Profile and each ExtraProfile.Profile.
                var user = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, [
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).Profile
                        }
                    },
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).ExtraProfiles,
                            p => (p as BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile).Profile
                        }
                    }
                    ]) ?? throw new GeneralException("El usuario autenticado no es válido");

                // Builds the user's profile short names from the main profile and each extra
                // profile, so a user with two extra profiles yields three names.
                List<string> userProfiles = [user.Employee.Profile.ShortName];
                userProfiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                var issues = await _repository.Search<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoiceIssue>(p => p.SupplierInvoiceId == request.SupplierInvoiceId);
                // All returns true on an empty list, so an invoice with no issues is refused as
                // well; at least one unsolved issue must exist.
                if (issues.All(p => p.Solved))
                {
                    throw new GeneralException("Debe especificar las observaciones antes de rechazar la solicitud");
                }

                if (entity.Status == SupplierInvoiceStatusEnum.Pending)
                {
                    // Passes if any profile matches; for example ["Viewer", "Admin"] passes, while
                    // ["Viewer"] throws.
                    if (userProfiles.All(u => new[] { "Admin", "Operational_Admin" }.Any(w => u == w) == false))
                    {
                        throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
                    }
                }

                // Because of the status check above, exactly one of these two permission branches
                // runs, and it reads the status before it is changed.
                if (entity.Status == SupplierInvoiceStatusEnum.ApprovedByOp)
                {
                    if (userProfiles.All(u => new[] { "Admin", "NORVATEC_Admin_Manager" }.Any(w => u == w) == false))
                    {
                        throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
                    }
                }

                entity.Status = SupplierInvoiceStatusEnum.Rejected;

                // The event is published only after the save completes, so a failed save means no
                // notification is sent.
                await _unitOfWork.SaveChangesAsync();

                // Handlers receive the updated entity and the rejecting employee's full name.
                await _mediator.Publish(new SupplierInvoiceRejectRequestEvent(entity, user.Employee.FullName), cancellationToken);            
            }
            catch (System.Exception ex)
            {
                // Every exception is wrapped, including the GeneralExceptions thrown above, so
                // callers see this generic message and get the specific reason only as the second
                // argument.
                throw new GeneralException("Error al rechazar la solicitud de factura", ex.Message);
            }
        }
    }
}
