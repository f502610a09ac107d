/*
 * Loads one supplier invoice with its related data, then delivers it to the request's output port
 * only if the logged-in user's profiles allow viewing it. The invoice is fetched first, then the
 * user with their main profile, extra profiles and employee extension, whose profile short names
 * become the role list for the access decision. Any exception raised along the way, including the
 * not-found and permission ones, is rethrown wrapped in a single generic GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Services;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// Read-only MediatR handler; its result is passed to request.OutputPort rather than returned.
    /// </summary>
    public class SupplierInvoiceByIdInteractor(
        ITelnelorReadRepository repository) :
        AsyncRequestHandler<SupplierInvoiceByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository = repository;

        protected override async Task Handle(
            SupplierInvoiceByIdInputPort request,
            CancellationToken cancellationToken)
        {
            try
            {
                // Details is included three times, each with a different ThenInclude chain, so
                // each detail's project, its supplier payment with that payment's legal document,
                // and its expense are all loaded in one query; a missing invoice throws.
                var invoiceDb = (await _repository.FirstOrDefault<SupplierInvoice>(
                    p => p.Id == request.SupplierInvoiceId,
                    new IncludeSpecificationBase<SupplierInvoice>(p => p.Supplier),
                    new IncludeSpecificationBase<SupplierInvoice>(p => p.CurrencyType),
                    new IncludeSpecificationBase<SupplierInvoice>(p => p.SupplierLegalAddress.Country),
                    new IncludeSpecificationBase<SupplierInvoice>
                    {
                        Include = p => p.RequestedByEmployee,
                        ThenIncludes = { e => (e as Employee).EmployeeExtension }
                    },
                    new IncludeSpecificationBase<SupplierInvoice>
                    {
                        Include = p => p.Details,
                        ThenIncludes = { d => (d as SupplierInvoiceDetail).Project }
                    },
                    new IncludeSpecificationBase<SupplierInvoice>
                    {
                        Include = p => p.Details,
                        ThenIncludes =
                        {
                            p => (p as SupplierInvoiceDetail).SupplierPayment,
                            p => (p as ProjectSupplierPayment).LegalDocument
                        }
                    },
                    new IncludeSpecificationBase<SupplierInvoice>
                    {
                        Include = p => p.Details,
                        ThenIncludes = { p => (p as SupplierInvoiceDetail).Expense }
                    },
                    new IncludeSpecificationBase<SupplierInvoice>(p => p.Issues)))
                    ?? throw new GeneralException("El registro no existe");

                // Users whose status is Deleted are excluded and fail like an unknown user.
                User loggedUser = await _repository.SingleOrDefault<User>(
                    p => p.Id == request.LoggedUserId &&
                    p.Status != GeneralStatusEnum.Deleted,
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
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).EmployeeExtension }
                    }) ??
                    throw new GeneralException("El usuario autenticado no es válido");

                // The main profile and every extra profile are merged into one list; a name
                // repeated across them does no harm because only Any is used below.
                var roles = new List<String>
                {
                    loggedUser.Employee.Profile.ShortName
                };
                roles.AddRange(
                    from e in loggedUser.Employee.ExtraProfiles
                    select e.Profile.ShortName);

                // Any one of these short names grants full access regardless of who requested the
                // invoice or which business unit it belongs to.
                if (roles.Any(
                       r => r == "Admin"
                       || r == "NORVATEC_Admin_Manager"
                       || r == "Acc_Rec_Payable"
                       || r == "Operational_Admin"
                       || r == "NORVATEC_Financial_Controller"
                       || r == "Consulting"))
                {
                    // Returning here skips the business-unit check and keeps the invoice from
                    // being handled a second time at the end.
                    request.OutputPort.Handle(invoiceDb);
                    return;
                }
                else if (roles.Any(
                        r => r == "SubDirector"
                        || r == "PMLeader"))
                {
                    // Access is denied only when the user is not the requester and no detail's
                    // project is in the user's business unit. For example, details in units 3 and
                    // 5 and a user in unit 5 passes. An invoice with no details makes All true, so
                    // only its requester may view it.
                    if (invoiceDb.RequestedByEmployeeId != loggedUser.EmployeeId &&
                        invoiceDb.Details.All(
                            d => d.Project.TelnelorBusinessUnitId !=
                            loggedUser.Employee.EmployeeExtension.BusinessUnitId
                        ))
                        throw new GeneralException(
                            "No tiene permisos para visualizar el pago a proveedor");
                }
                else throw new GeneralException(
                        "No tiene permisos para visualizar el pago a proveedor");

                // Reached only by SubDirector or PMLeader users who passed the check above.
                request.OutputPort.Handle(invoiceDb);
            }
            catch (Exception ex)
            {
                // Also wraps the permission and not-found exceptions, passing their message as the
                // second argument.
                throw new GeneralException(
                    "Error al consultar el pago de proveedor", ex.Message);
            }
        }
    }
}
