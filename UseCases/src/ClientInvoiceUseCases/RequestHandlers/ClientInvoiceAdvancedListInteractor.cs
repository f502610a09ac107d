/*
 * Lists the client invoices that the requesting user may see and hands them to the request's
 * output port instead of returning them. The handler first loads the logged user with their
 * employee, main profile, extension and extra profiles. It then gathers all their profile short
 * names and picks a filter from the first matching role tier: finance and admin roles, then
 * operational admins, then directors and project leaders. Each tier runs one no-tracking search
 * that shares the same set of includes. Any failure is rethrown as a single general listing error.
 */
namespace UseCases.ClientInvoiceUseCases.RequestHandlers;

using System.Linq.Expressions;
using BELROREN.Domain.Interfaces;
using MediatR;
using Requests;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Exceptions;

public class ClientInvoiceAdvancedListInteractor : AsyncRequestHandler<ClientInvoiceAdvancedListInputPort>
{
    /// <summary>
    /// The read repository serves both the user lookup and the invoice search.
    /// </summary>
    private readonly ITelnelorReadRepository _repository;

    public ClientInvoiceAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ClientInvoiceAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Users whose status is Deleted are treated as not found and end in the invalid-user error.
            var loggedUser = await _repository.SingleOrDefault<User>(
                            x => x.Id == request.LoggedUserId && x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                                new IncludeSpecificationBase<User>[]
                                {
                                    new IncludeSpecificationBase<User>
                                    {
                                        // Three separate include specifications start from
                                        // Employee because each one carries its own then-include
                                        // chain. The third goes Employee, ExtraProfiles, Profile
                                        // so that each extra profile's Profile is loaded before
                                        // its ShortName is read below.
                                        Include = x => x.Employee,
                                        ThenIncludes =
                                        {
                                            e => (e as Employee).Profile
                                        }
                                    },
                                    new IncludeSpecificationBase<User>
                                    {
                                        Include = p => p.Employee,
                                        ThenIncludes =
                                        {
                                            e => (e as Employee).EmployeeExtension,
                                        }
                                    },
                                    new IncludeSpecificationBase<User>
                                    {
                                        Include = p => p.Employee,
                                        ThenIncludes =
                                        {
                                            e => (e as Employee).ExtraProfiles,
                                            p => (p as EmployeeExtraProfile).Profile,
                                        }
                                    }
                                });

            if (loggedUser == null)
                throw new GeneralException("El usuario autenticado no es válido");


// The main profile comes first and the extra profiles follow. Duplicate names do no harm because
// the list is only checked with Any.
List<string> ProfileShortNames = new() { loggedUser.Employee.Profile.ShortName };
ProfileShortNames.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // These includes are built once and reused by every tier, so all branches return
            // invoices with the same related data loaded: details, currency, and both report
            // sections with their projects.
            var includes = new IncludeSpecificationBase<ClientInvoiceMaster>[]
            {
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Details),
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.CurrencyType),
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = p => p.Section1,
                    ThenIncludes =
                    {
                        p => (p as FinancialReportSection1).Project
                    }
                },
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = p => p.Section2,
                    ThenIncludes =
                    {
                        p => (p as FinancialReportSection2).Project
                    }
                }
            };

            // The tiers are checked in order and the first match wins. For example, a user holding
            // both Admin and PMLeader gets this broadest filter. Here, Draft invoices are hidden
            // unless the logged employee requested them, and invoices in any other status are all
            // returned.
            if (ProfileShortNames.Any(r => r == "Admin"
                                    || r == "NORVATEC_Admin_Manager"
                                    || r == "Acc_Rec_Payable"
                                    || r == "NORVATEC_Financial_Controller"
                                    || r == "Consulting"))
            {
                var result = await _repository.SearchNoTracking(
                    p => p.Status != BELROREN.Domain.Enums.InvoiceStatusEnum.Draft || p.RequestedByEmployeeId == loggedUser.EmployeeId,
                    includes);

                request.OutputPort.Handle(result);
            }
            else if (ProfileShortNames.Any(e => e == "Operational_Admin"))
            {
                // An operational admin sees invoices they requested themselves. They also see
                // invoices whose requester's business unit names them as admin, and invoices with
                // a project in either section whose business unit names them as admin.
                var result = await _repository.SearchNoTracking(
                    x => x.RequestedByEmployeeId == loggedUser.EmployeeId
                      || x.RequestedByEmployee.EmployeeExtension.BusinessUnit.EmployeeAdminId == loggedUser.EmployeeId
                      || x.Section1.Any(s => s.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId)
                      || x.Section2.Any(s => s.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId),
                    includes);

                request.OutputPort.Handle(result);
            }
            else if (ProfileShortNames.Any(r => r == "SubDirector"
                                           || r == "PMLeader"
                                           || r == "Director"))
            {
                // This tier does not exclude drafts. It matches invoices the user requested, and
                // invoices with a section project in the user's business unit or with the user on
                // its staff list. It also matches invoices requested by anyone in the same
                // business unit.
                var result = await _repository.SearchNoTracking(
                    p => p.RequestedByEmployeeId == loggedUser.EmployeeId
                      || p.Section1.Any(d => d.Project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId || d.Project.StaffList.Any(e => e.EmployeeId == loggedUser.EmployeeId))
                      || p.Section2.Any(d => d.Project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId || d.Project.StaffList.Any(e => e.EmployeeId == loggedUser.EmployeeId))
                      || p.RequestedByEmployee.EmployeeExtension.BusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId,
                    includes);

                request.OutputPort.Handle(result);
            }
            else
            {
                // A user with none of the listed profiles ends here, but the catch below wraps
                // this exception too. The caller therefore sees the listing error with this text
                // as its detail.
                throw new GeneralException("No tiene permisos para visualizar factura o solicitud de factura");
            }
        }
        catch (Exception e)
        {
            // Every exception is replaced here, including the invalid-user and permission errors
            // above. Only the inner exception's message is passed on, not the exception object
            // itself.
            throw new GeneralException("Error al listar las facturas del cliente", e.Message);
        }

    }
}
