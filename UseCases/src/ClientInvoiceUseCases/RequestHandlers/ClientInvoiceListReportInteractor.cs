/*
 * Builds the invoice report data in three steps. First it loads the acting user with main and
 * extra profiles and refuses anyone without one of four profile short names. Next, a single search
 * fetches invoices in nine statuses together with every navigation the report rows read. Finally,
 * the full currency-type history is read once and each invoice computes its exchange data from it
 * before the list reaches the output port. Any failure is rethrown as GeneralException.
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
/// Loads the issued, paid and cancelling invoices with everything the report rows read (lines,
/// payments, projects and their business units, issuer, currency) and their exchange rates.
/// </summary>
public class ClientInvoiceListReportInteractor : AsyncRequestHandler<ClientInvoiceListReportInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ClientInvoiceListReportInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ClientInvoiceListReportInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Two include specifications reach the employee's main profile and each extra
            // profile's Profile. The null-coalescing throw turns a missing or deleted user into an
            // error before any invoice is read.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.Profile } },
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee)!.ExtraProfiles, p => (p as EmployeeExtraProfile)!.Profile } })
                ?? throw new GeneralException("El usuario autenticado no es válido");

            // Example: main profile "PMLeader" with an extra "Acc_Rec_Payable" gives a list
            // containing an allowed name, so the check passes. The check throws only when no entry
            // matches any of the four names, and the comparison is exact and case-sensitive.
            var profiles = new List<string> { user.Employee.Profile.ShortName };
            profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
            if (profiles.All(r => r is not "Admin" and not "NORVATEC_Admin_Manager" and not "Acc_Rec_Payable" and not "NORVATEC_Financial_Controller"))
                throw new GeneralException("No tiene permisos para visualizar el reporte de facturas");

            // Statuses not listed, such as Requested, Pending, RequestApproved and
            // RequestRejected, are left out. Each ThenIncludes chain goes from the section to its
            // Project and then to that project's business unit; the casts only name the type at
            // each step.
            var invoices = await _repository.Search<ClientInvoiceMaster>(p =>
                    p.Status == InvoiceStatusEnum.Issued || p.Status == InvoiceStatusEnum.Approved || p.Status == InvoiceStatusEnum.Delivered
                    || p.Status == InvoiceStatusEnum.Paid || p.Status == InvoiceStatusEnum.CancelPending || p.Status == InvoiceStatusEnum.CancelRequested
                    || p.Status == InvoiceStatusEnum.CancelApproved || p.Status == InvoiceStatusEnum.CancelRejected || p.Status == InvoiceStatusEnum.Canceled,
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Details),
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Payments),
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.CurrencyType),
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.TelnelorIssuer),
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.RequestedByEmployee),
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = p => p.Section1,
                    ThenIncludes = { p => (p as FinancialReportSection1)!.Project, p => (p as BELROREN.Domain.POCOEntities.Project.Project)!.TelnelorBusinessUnit }
                },
                new IncludeSpecificationBase<ClientInvoiceMaster>
                {
                    Include = p => p.Section2,
                    ThenIncludes = { p => (p as FinancialReportSection2)!.Project, p => (p as BELROREN.Domain.POCOEntities.Project.Project)!.TelnelorBusinessUnit }
                });

            // The whole history table is read once and shared by every invoice's SetExchange call.
            var currencyTypeHistory = await _repository.GetAll<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyTypeHistory>();
            // SetExchange runs in memory after the query, so the exchange data is on the entities
            // before the output port sees them.
            invoices.ForEach(x => x.SetExchange(currencyTypeHistory));

            request.OutputPort.Handle(invoices);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al generar el reporte de facturas del cliente", ex.Message);
        }
    }
}
