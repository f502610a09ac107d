/*
 * Updates the issue data of an existing client invoice: its number, its issue date, and optionally
 * its PDF and XML files. The handler runs its checks in a fixed order. First the invoice must
 * exist and be in one of five statuses. Next the files must be complete. Then the logged-in user
 * must hold a qualifying profile. Only after all checks pass are the fields changed and saved, and
 * then an event is published with the invoice and the user's full name.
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

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR request handler that returns no value; all errors reach the caller as
    /// GeneralException.
    /// </summary>
    public class ClientInvoiceUpdateIssuedInfoInteractor : AsyncRequestHandler<ClientInvoiceUpdateIssuedInfoInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientInvoiceUpdateIssuedInfoInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientInvoiceUpdateIssuedInfoInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Loads the invoice by id without related data, since only its own columns are
                // read and written.
                ClientInvoiceMaster? invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.IssuedData.Id,
                                                                                                      Array.Empty<IncludeSpecificationBase<ClientInvoiceMaster>>());
                if (invoice is null)
                {
                    throw new GeneralException("El registro no existe");
                }
                // Only Pending, InvoiceRejected, Approved, Issued and RequestApproved invoices may
                // be edited; any other status is rejected.
                if (invoice.Status != InvoiceStatusEnum.Pending &&
                    invoice.Status != InvoiceStatusEnum.InvoiceRejected &&
                    invoice.Status != InvoiceStatusEnum.Approved &&
                    invoice.Status != InvoiceStatusEnum.Issued &&
                    invoice.Status != InvoiceStatusEnum.RequestApproved)
                {
                    throw new GeneralException("El registro tiene un status que no permite la acción");
                }
                // Files are required only if the stored invoice lacks either one. For example,
                // with a stored PDF but an empty XML, the request must supply both files, not just
                // the XML.
                if (string.IsNullOrWhiteSpace(invoice.InvoicePdf) || string.IsNullOrWhiteSpace(invoice.InvoiceXml))
                {
                    if (string.IsNullOrWhiteSpace(request.IssuedData.InvoicePdf) || string.IsNullOrWhiteSpace(request.IssuedData.InvoiceXml))
                    {
                        throw new GeneralException("Debe especificar ambos archivos(pdf y xml) de la factura");
                    }
                }
                //Checando que el usuario tiene permiso
                User? user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                                                new IncludeSpecificationBase<User>
                                                {
                                                    Include = p => p.Employee,
                                                    ThenIncludes = { e => (e as Employee).Profile }
                                                },
                                                new IncludeSpecificationBase<User>
                                                {
                                                    Include = p => p.Employee,
                                                    ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                                                });
                // The user query skips deleted users and loads the employee's main profile plus
                // each extra profile's profile, because the checks below read their short names.
                if (user is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }
                // Merges the main profile with all extra profiles so that a role granted in either
                // place counts.
                var profiles = new List<string>() { user.Employee.Profile.ShortName };
                profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
                // Passes if at least one profile is "Admin" or "NORVATEC_Financial_Controller".
                if (profiles.All(u => u != "Admin" && u != "NORVATEC_Financial_Controller"))
                {
                    throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
                }
                //Permiso por rol
                if (profiles.Any(u => u == "NORVATEC_Financial_Controller") && invoice.Status != InvoiceStatusEnum.RequestApproved)
                {
                    // A user holding the controller profile is limited to RequestApproved invoices
                    // even if they are also Admin. Such a user editing an Issued invoice lands
                    // here.
                    throw new GeneralException("El registro tiene un status que no permite la acción");
                }
                //Actualizando los datos de emisión
                invoice.InvoiceNumber = request.IssuedData.InvoiceNumber.Trim();
                // Drops the time part so that only the calendar date is stored.
                invoice.IssuedDate = request.IssuedData.IssuedDate.Date;
                // Blank request files leave the stored file untouched; when a file is supplied,
                // its path is replaced along with its content.
                if (!string.IsNullOrWhiteSpace(request.IssuedData.InvoicePdf))
                {
                    invoice.InvoicePdf = request.IssuedData.InvoicePdf;
                    invoice.InvoicePdfFilePath = request.IssuedData.InvoicePdfFilePath;
                }
                if (!string.IsNullOrWhiteSpace(request.IssuedData.InvoiceXml))
                {
                    invoice.InvoiceXml = request.IssuedData.InvoiceXml;
                    invoice.InvoiceXmlFilePath = request.IssuedData.InvoiceXmlFilePath;
                }
                _repository.Update(invoice);
                // Changes are saved before publishing, so event handlers receive an invoice that
                // is already persisted.
                await _unitOfWork.SaveChangesAsync();
                //Notificación
                await _mediator.Publish(new ClientInvoiceUpdateIssuedInfoEvent(invoice, user.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every failure is rewrapped here, including the GeneralExceptions thrown above;
                // their message is passed as the second argument.
                throw new GeneralException("Error al actualizar los datos de emisón de la factura del cliente", ex.Message);
            }
        }
    }
}
