/*
 * Lists the supplier invoices the logged-in user may see and passes them to the request's output
 * port rather than returning them. It loads the user with the employee's main profile, extra
 * profiles and extension, then collects the profile short names as roles. Those roles pick one of
 * two repository filters, and a user matching neither set gets an error. Any failure is rethrown
 * as a GeneralException that carries the inner message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.RequestHandlers
{
    public class SupplierInvoiceAdvancedListInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<SupplierInvoiceAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository = repository;

        protected override async Task Handle(SupplierInvoiceAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Each include specification loads a different branch under Employee; the roles
                // and business unit read below depend on all three.
                var loggedUser = await _repository.SingleOrDefault(
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } },
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).EmployeeExtension } }
               );

                // Deleted users are excluded by the query, so they also end up here.
                if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

                // Duplicate short names are harmless because the roles are only tested with Any.
                var loggedUserRoles = new List<string>() { loggedUser.Employee.Profile.ShortName };
                loggedUserRoles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Both searches share this list, which loads each invoice's details with their
                // projects, its supplier and its currency type.
                var includes = new List<IncludeSpecificationBase<SupplierInvoice>>()
                {
                    new() {
                         Include = p => p.Details,
                         ThenIncludes = { p => (p as SupplierInvoiceDetail).Project }
                    },
                    new(p => p.Supplier),
                    new(p => p.CurrencyType)
               };

                List<SupplierInvoice> entities;

                // This set is tested first, so a user with roles from both sets, such as PMLeader
                // and Consulting, gets the wider filter. It shows all invoices, except that
                // historically edited ones appear only to the employee who requested them.
                // SubDirector or PMLeader users see the invoices they requested, plus any invoice
                // with a detail whose project is in their business unit or has them on staff in a
                // position other than PmSupport.
                if (loggedUserRoles.Any(r => r is "Admin" or "NORVATEC_Admin_Manager" or "Acc_Rec_Payable" or "Operational_Admin" or "NORVATEC_Financial_Controller" or "Consulting"))
                    entities = await _repository.Search(
                        p => p.Status != SupplierInvoiceStatusEnum.HistoricallyEdited || p.RequestedByEmployeeId == loggedUser.EmployeeId,
                       [.. includes]
                   );
                else if (loggedUserRoles.Any(r => r is "SubDirector" or "PMLeader"))
                    entities = await _repository.Search(
                        p => p.RequestedByEmployeeId == loggedUser.EmployeeId || p.Details.Any(d => d.Project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId || d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && x.Position != ProjectPositionEnum.PmSupport)),
                        [.. includes]
                   );
                else
                    throw new GeneralException("No tiene permisos para visualizar pagos a proveedores");

                request.OutputPort.Handle(entities);
            }
            catch (Exception ex)
            {
                // This also catches the invalid-user and no-permission exceptions thrown above and
                // rewraps them, passing their text as the second argument.
                throw new GeneralException($@"Error al listas pagos a proveedores", ex.Message);
            }
        }
    }
}
