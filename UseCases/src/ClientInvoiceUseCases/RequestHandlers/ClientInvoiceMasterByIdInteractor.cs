/*
 * Loads one client invoice by id with its related data, checks whether the logged-in user may see
 * it, and passes it to the request's output port. The invoice query eagerly includes the sections,
 * projects and staff lists that the access check reads. Several roles see every invoice.
 * SubDirector and PMLeader see an invoice only when they are tied to it by request, business unit
 * or project staffing. Any other role is refused. Nothing is returned from the method; the result
 * reaches the caller only through OutputPort.Handle.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    public class ClientInvoiceMasterByIdInteractor : AsyncRequestHandler<ClientInvoiceMasterByIdInputPort>
    {
        /// <summary>
        /// Read-only repository used for both the invoice query and the user query.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;

        public ClientInvoiceMasterByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientInvoiceMasterByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Each Section1 and Section2 line must bring its Project and that project's
                // StaffList, because the SubDirector/PMLeader check reads
                // d.Project.TelnelorBusinessUnitId and StaffList directly.
                var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.ClientInvoiceId, new IncludeSpecificationBase<ClientInvoiceMaster>[12]
                {
                    new IncludeSpecificationBase<ClientInvoiceMaster>{Include = p=>p.Section1, ThenIncludes = {d=>(d as FinancialReportSection1).Project, p=>(p as Project).StaffList}},
                    new IncludeSpecificationBase<ClientInvoiceMaster>{Include = p=>p.Section2, ThenIncludes = {d=>(d as FinancialReportSection2).Project, d=>(d as Project).StaffList}},
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p=>p.ClientLegalAddress.Country),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p=>p.SatPaymentType),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p=>p.SatPaymentMethod),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p=>p.SatCfdiUsage),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p=>p.CurrencyType),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p=>p.RequestedByEmployee),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p=>p.Details),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p=>p.CanceledInfo),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p=>p.TelnelorIssuer),
                    new IncludeSpecificationBase<ClientInvoiceMaster>{Include = x=>x.ClientBusiness, ThenIncludes = {x=>(x as BELROREN.Domain.POCOEntities.Client.ClientBusiness).Client }}
                });

                if (invoice is null) throw new GeneralException("El registro no existe");

                // Users with Deleted status are treated as absent. The Profile, EmployeeExtension
                // and ExtraProfiles.Profile includes feed the role list and the business unit
                // comparison below.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>[3]
                    {
                        new IncludeSpecificationBase<User>{Include = p=>p.Employee, ThenIncludes = {e=>(e as Employee).Profile}},
                        new IncludeSpecificationBase<User>{Include = p=>p.Employee, ThenIncludes = {e=>(e as Employee).EmployeeExtension}},
                        new IncludeSpecificationBase<User>{Include = p=>p.Employee, ThenIncludes = {e=>(e as Employee).ExtraProfiles, p=>(p as EmployeeExtraProfile).Profile}}
                    });

                if (loggedUser is null) throw new GeneralException("El usuario autenticado no es válido");

                // Roles are the employee's main profile short name plus every extra profile's
                // short name, so one matching extra profile is enough to grant access.
                var roles = new List<string> { loggedUser.Employee.Profile.ShortName };
                roles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                if (roles.Any(r => r == "Admin"
                                || r == "NORVATEC_Admin_Manager"
                                || r == "Operational_Admin"
                                || r == "Director"
                                || r == "Acc_Rec_Payable"
                                || r == "NORVATEC_Financial_Controller"
                                || r == "Consulting"))
                {
                    // The early return keeps the invoice from being handed to the output port a
                    // second time at the end of the method.
                    request.OutputPort.Handle(invoice);
                    return;
                }
                else if (roles.Any(r => r == "SubDirector"
                                     || r == "PMLeader"))
                {
                    // Access is refused only if the user did not request the invoice and every
                    // line in both sections fails both tests. A line passes if its project's
                    // business unit equals the user's, or if the user is currently on that
                    // project's staff. A staff entry counts when FromDate is on or before today
                    // and either ToDate is today or later, or the project's estimated end date has
                    // already passed. For example, an assignment that ended yesterday still counts
                    // if the project's estimated end was last week. All on an empty section is
                    // true, so with no lines only the requester gets through.
                    if (invoice.RequestedByEmployeeId != loggedUser.EmployeeId
                    && invoice.Section1.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId
                                        && !d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today
                                        && (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today)))
                    && invoice.Section2.All(d => d.Project.TelnelorBusinessUnitId != loggedUser.Employee.EmployeeExtension.BusinessUnitId
                                        && !d.Project.StaffList.Any(x => x.EmployeeId == loggedUser.EmployeeId && x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || d.Project.EstimatedEndDate.Date < DateTime.Today))))
                        throw new GeneralException("No tiene permisos para visualizar la factura o solicitud de factura");
                }
                else throw new GeneralException("No tiene permisos para visualizar la factura o solicitud de factura");

                // Only SubDirector or PMLeader users who passed the check above reach this call.
                request.OutputPort.Handle(invoice);
            }
            catch (Exception ex)
            {
                // Every exception is rethrown as a new GeneralException with this generic message,
                // including the not-found and permission exceptions raised above. The original
                // message is passed as the second argument.
                throw new GeneralException("Error al seleccionar la factura o solicitud de factura", ex.Message);
            }
        }
    }
}
