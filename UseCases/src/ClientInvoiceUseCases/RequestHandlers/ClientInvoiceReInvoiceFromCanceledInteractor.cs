/*
 * Creates a draft re-invoice from a canceled or rejected client invoice. The handler loads the
 * invoice with its cancellation data and report sections, checks its status and that it has no
 * re-invoice yet, then loads the logged-in user's profiles to check their role. It clones the
 * invoice, copies the section lines and markup into the clone, and clears the client-payment links
 * on the original lines. It then links the clone to the invoice's cancellation record and canceled
 * invoices, saves, publishes an event and passes the new id to the output port.
 */
#region

using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;
using ClientInvoice = BELROREN.Domain.POCOEntities.ClientInvoice;

#endregion

namespace UseCases.ClientInvoiceUseCases.RequestHandlers;

public class ClientInvoiceReInvoiceFromCanceledInteractor : AsyncRequestHandler<ClientInvoiceReInvoiceFromCanceledInputPort>
{
    private readonly IMediator _mediator;
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;

    public ClientInvoiceReInvoiceFromCanceledInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientInvoiceReInvoiceFromCanceledInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Each include feeds a later step: CanceledInfo with ClientReInvoice for the duplicate
            // check and the final link, CanceledInvoices for relinking, and Section1 and Section2
            // for the copy loops.
            var dbInvoice = await _repository.SingleOrDefault(p => p.Id == request.InvoiceId,
                new IncludeSpecificationBase<ClientInvoice.ClientInvoiceMaster>(p => p.CanceledInfo)
                {
                    ThenIncludes =
                    {
                        x => (x as ClientInvoice.ClientInvoiceCanceled).ClientReInvoice
                    }
                },
                new IncludeSpecificationBase<ClientInvoice.ClientInvoiceMaster>(p => p.CanceledInvoices),
                new IncludeSpecificationBase<ClientInvoice.ClientInvoiceMaster>(p => p.Section1),
                new IncludeSpecificationBase<ClientInvoice.ClientInvoiceMaster>(p => p.Section2)
            );

            if (dbInvoice == null)
                throw new GeneralException("El registro de la factura no existe");

            // Only these five statuses allow a re-invoice; any other status, such as Draft, is
            // refused.
            if (!(dbInvoice.Status is InvoiceStatusEnum.Canceled or InvoiceStatusEnum.InvoiceRejected or InvoiceStatusEnum.CancelApproved or InvoiceStatusEnum.CancelRejected or InvoiceStatusEnum.RequestRejected))
                throw new GeneralException("La factura tiene un status que no permite la acción");

            // A cancellation can lead to only one re-invoice, so an existing ClientReInvoice stops
            // the action.
            if (dbInvoice.CanceledInfo.ClientReInvoice != null)
                throw new GeneralException("La factura ya ha sido re-facturada previamente");

            // Deleted users count as not found. Employee is included twice so that both the main
            // Profile and each extra profile's Profile are loaded.
            var dbUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(p => p.Employee)
                {
                    ThenIncludes =
                    {
                        e => (e as Employee).Profile
                    }
                },
                new IncludeSpecificationBase<User>(p => p.Employee)
                {
                    ThenIncludes =
                    {
                        e => (e as Employee).ExtraProfiles,
                        p => (p as EmployeeExtraProfile).Profile
                    }
                });

            if (dbUser == null)
                throw new GeneralException("El usuario autenticado no es válido");

            // The main profile and all extra profiles are checked together. For example, a main
            // profile of "Sales" with an extra "PMLeader" passes, because only one allowed name is
            // needed.
            var listUserProfileShortNames = new List<string> { dbUser.Employee.Profile.ShortName };
            listUserProfileShortNames.AddRange(dbUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
            if (listUserProfileShortNames.All(u => u != "Admin" && u != "SubDirector" && u != "PMLeader" && u != "Director"))
                throw new GeneralException("El usuario no tiene permiso para la acción solicitada");

            var clientReInvoice = dbInvoice.Clone();
            // Every canceled invoice in the collection is pointed at the same new re-invoice.
            foreach (var canceled in dbInvoice.CanceledInvoices)
                canceled.ClientReInvoice = clientReInvoice;

            // New line objects are built instead of moving the existing ones, so the original
            // invoice keeps its own lines while the clone gets copies with the same payment ids.
            foreach (var section1 in dbInvoice.Section1)
                clientReInvoice.Section1.Add(new ClientInvoice.FinancialReportSection1
                {
                    ProjectId = section1.ProjectId,
                    Amount = section1.Amount,
                    BusinessUnitId = section1.BusinessUnitId,
                    BusinessUnitName = section1.BusinessUnitName,
                    ClientPaymentId = section1.ClientPaymentId,
                    Description = section1.Description
                });

            foreach (var section2 in dbInvoice.Section2)
                clientReInvoice.Section2.Add(new ClientInvoice.FinancialReportSection2
                {
                    SupplierId = section2.SupplierId,
                    Description = section2.Description,
                    Amount = section2.Amount,
                    ClientPaymentId = section2.ClientPaymentId,
                    Invoice = section2.Invoice,
                    InvoiceDate = section2.InvoiceDate,
                    ProjectId = section2.ProjectId
                });

            // section 1 & 2 - forcing the original ClientPayment to be null to avoid a link error
            foreach (var section1 in dbInvoice.Section1)
            {
                // This runs after the copy loops, so the new lines have already taken the
                // ClientPaymentId values; clearing them before copying would leave the clone's
                // lines without payments.
                section1.ClientPaymentId = null;
                section1.ClientPayment = null;
            }

            foreach (var section2 in dbInvoice.Section2)
            {
                section2.ClientPaymentId = null;
                section2.ClientPayment = null;
            }

            clientReInvoice.FinancialReportSection3MarkupValue = dbInvoice.FinancialReportSection3MarkupValue;
            clientReInvoice.FinancialReportSection3MarkupDescription = dbInvoice.FinancialReportSection3MarkupDescription;

            clientReInvoice.Status = InvoiceStatusEnum.Draft;
            clientReInvoice.RequestedByEmployee = dbUser.Employee;
            // The period is the current local year and month as six digits, year first.
            clientReInvoice.Period = DateTime.Now.ToString("yyyyMM");

            // Only dbInvoice is passed to Update. The clone is reached through CanceledInfo and
            // CanceledInvoices.
            dbInvoice.CanceledInfo.ClientReInvoice = clientReInvoice;
            _repository.Update(dbInvoice);
            await _unitOfWork.SaveChangesAsync();

            // The event is published only after SaveChangesAsync completes, so a failed save never
            // sends it.
            await _mediator.Publish(new ClientInvoiceReInvoiceFromCanceledEvent(clientReInvoice, dbUser.Employee.FullName), cancellationToken);

            request.OutputPort.Handle(clientReInvoice.Id);
        }
        catch (Exception ex)
        {
            // Every failure is rewrapped here under one message, including the validation errors
            // above, with the inner message passed as the second argument.
            throw new GeneralException("Error al generar la re-factura", ex.Message);
        }
    }
}
