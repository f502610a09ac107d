/*
 * Rejects a client invoice and creates its replacement in one save. The handler loads the invoice
 * with its sections, earlier cancellations and recognizances, and loads the logged user's
 * profiles. It checks the invoice status against those profiles, then marks the original
 * InvoiceRejected. It builds a copy that keeps the payment links, moves the recognizances over to
 * the copy and records the cancellation info. Changes are saved through the unit of work before
 * the event is published, so event handlers see persisted data.
 */
using System.Text.Json;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;
using BELROREN.Domain.Specifications;
using MediatR;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
namespace UseCases.ClientInvoiceUseCases.RequestHandlers;

/// <summary>
/// Handles ClientInvoiceRejectInvoiceInputPort requests sent through MediatR and returns no value.
/// </summary>
public class ClientInvoiceRejectInvoiceInteractor : AsyncRequestHandler<ClientInvoiceRejectInvoiceInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;
    public ClientInvoiceRejectInvoiceInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    protected override async Task Handle(ClientInvoiceRejectInvoiceInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The included collections are all read or changed further down.
            var p = await _repository.SingleOrDefault<ClientInvoiceMaster>(
                p => p.Id == request.CanceledInvoice.ClientInvoiceId,
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.ClientLegalAddress.Country),
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Details),
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Section1),
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Section2),
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.CanceledInvoices),
                new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Recognizances));
            if (p is null) throw new GeneralException("El registro no existe");
            // Only Delivered or Issued invoices can be rejected; any other status fails before the
            // user is loaded.
            if (!(p.Status == InvoiceStatusEnum.Delivered || p.Status == InvoiceStatusEnum.Issued)) throw new GeneralException("La factura tiene un status que no permite la acción");
            // Inactive users do not match. The two include specs load the employee's main profile
            // and each extra profile's Profile, which the permission check needs.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Inactive,
                new IncludeSpecificationBase<User>()
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).Profile }
                },
                new IncludeSpecificationBase<User>()
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                });
            if (user is null) throw new GeneralException("El usuario autenticado no es válido");
            // Main and extra profile short names go into one list. Duplicates are harmless because
            // the list is only tested with Any and All.
            var profiles = new List<string>() { user.Employee.Profile.ShortName };
            profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
            // Admin or NORVATEC_Financial_Controller may reject an invoice still waiting for its file
            // only once its number, issue date, PDF and XML are recorded. Any other case needs
            // Admin, Operational_Admin or NORVATEC_Financial_Controller and Delivered status.
            if (profiles.Any(u => u == "Admin" || u == "NORVATEC_Financial_Controller") && p.Status == InvoiceStatusEnum.Issued)
            {
                if (string.IsNullOrWhiteSpace(p.InvoiceNumber) || !p.IssuedDate.HasValue || string.IsNullOrWhiteSpace(p.InvoicePdf) || string.IsNullOrWhiteSpace(p.InvoiceXml)) throw new GeneralException("Debe actualizar la información y archivos de la emisión de la factura");
            }
            else if (profiles.All(u => u != "Admin" && u != "Operational_Admin" && u != "NORVATEC_Financial_Controller") || p.Status != InvoiceStatusEnum.Delivered) throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
            // Worked cases: an Issued invoice with an Admin user and a missing XML fails the data
            // check. An Issued invoice with only Operational_Admin skips the first branch and then
            // fails, because the status is not Delivered.
            p.Status = InvoiceStatusEnum.InvoiceRejected;
            // These properties and both section lists are set explicitly on the copy after Clone.
            var invoiceToClone = p.Clone();
            invoiceToClone.RequestedByEmployeeId = p.RequestedByEmployeeId;
            invoiceToClone.Period = p.Period;
            // The new section objects copy ClientPaymentId now, before the loops below clear it on
            // the original's sections. If the order were swapped, the copy would lose its payment
            // links.
            invoiceToClone.Section1 = p.Section1.Select(p => new FinancialReportSection1()
            {
                Description = p.Description,
                BusinessUnitId = p.BusinessUnitId,
                BusinessUnitName = p.BusinessUnitName,
                ClientPaymentId = p.ClientPaymentId,
                InvoiceMasterId = p.InvoiceMasterId,
                ProjectId = p.ProjectId,
                Amount = p.Amount
            }).ToList();
            invoiceToClone.Section2 = p.Section2.Select(p => new FinancialReportSection2()
            {
                Description = p.Description,
                InvoiceMasterId = p.InvoiceMasterId,
                Invoice = p.Invoice,
                InvoiceDate = p.InvoiceDate,
                SupplierId = p.SupplierId,
                ProjectId = p.ProjectId,
                ClientPaymentId = p.ClientPaymentId,
                Amount = p.Amount
            }).ToList();
            // The original's sections are detached from their client payments, so those payments
            // now belong only to the copy's sections.
            foreach (var section in p.Section1)
            {
                section.ClientPaymentId = null;
                section.ClientPayment = null;
            }
            foreach (var section in p.Section2)
            {
                section.ClientPaymentId = null;
                section.ClientPayment = null;
            }
            // Earlier cancellations of this invoice now point at the new copy as their re-invoice.
            foreach (var invoice in p.CanceledInvoices)
            {
                invoice.ClientReInvoice = invoiceToClone;
            }
            // Each recognizance gets a matching cancellation on the copy with the same amount. Its
            // status is Pending when leader correction is required and Approved otherwise. The
            // original recognizance is then set to Rejected.
            foreach (var rec in p.Recognizances)
            {
                invoiceToClone.Recognizances.Add(new RecognizanceCancellation()
                {
                    Amount = rec.Amount,
                    RecognizanceId = rec.RecognizanceId,
                    Status = request.CanceledInvoice.RequireCorrectByLeader ? GenericFlowStatusEnum.Pending : GenericFlowStatusEnum.Approved
                });
                rec.Status = GenericFlowStatusEnum.Rejected;
                // The separator is added only when a comment already exists: an empty comment
                // becomes "Factura cancelada", and "ok" becomes "ok. Factura cancelada".
                rec.Comments += string.IsNullOrWhiteSpace(rec.Comments) ? "Factura cancelada" : ". Factura cancelada";
            }
            // The copy's status is set here, apart from the original's InvoiceRejected.
            invoiceToClone.Status = request.CanceledInvoice.RequireCorrectByLeader ? InvoiceStatusEnum.RequestRejected : InvoiceStatusEnum.RequestApproved;
            invoiceToClone.Issues = new List<ClientInvoiceIssue>()
            {
                new ClientInvoiceIssue()
                {
                    // DateTime.Now records local server time. Comments must be non-null, because
                    // Trim is called on it here and below.
                    DateTime = DateTime.Now,
                    Description = request.CanceledInvoice.Comments.Trim(),
                    RegisteredBy = user.Employee.FullName,
                }
            };
            // The cancellation record links the original to the copy by holding the copy as its
            // ClientReInvoice.
            p.CanceledInfo = new ClientInvoiceCanceled()
            {
                ClientInvoiceId = request.CanceledInvoice.ClientInvoiceId,
                Comments = request.CanceledInvoice.Comments.Trim(),
                ClientReInvoice = invoiceToClone
            };
            // The support file name and path are stored only when a file name is given; the path
            // is copied with it unchecked.
            if (!string.IsNullOrWhiteSpace(request.CanceledInvoice.SupportEmailFile))
            {
                p.CanceledInfo.SupportEmailFile = request.CanceledInvoice.SupportEmailFile;
                p.CanceledInfo.SupportEmailFilePath = request.CanceledInvoice.SupportEmailFilePath;
            }
            // One SaveChangesAsync call persists the original, its copy and the related records
            // together.
            _repository.Update(p);
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new ClientInvoiceRejectInvoiceEvent(p.CanceledInfo, user.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Every exception is rethrown as a GeneralException with the original message,
            // including those raised by the checks above.
            throw new GeneralException("Error al cancelar la factura del cliente", ex.Message);
        }
    }
}
