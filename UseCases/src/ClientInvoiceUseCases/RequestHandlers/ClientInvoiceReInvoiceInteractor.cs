/*
 * Handles a re-invoice request. It loads the invoice with its canceled-invoice links, checks the
 * invoice status and the caller's profiles, marks the original as CancelPending, and builds a
 * Draft copy. The original then gets cancellation info that points to the copy, and the changes
 * are saved. Only after the save succeeds is an event published and the copy handed to the output
 * port, so a failed save produces neither. Every exception raised inside, including the validation
 * errors, is rethrown as a new GeneralException carrying the inner message.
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
    public class ClientInvoiceReInvoiceInteractor : AsyncRequestHandler<ClientInvoiceReInvoiceInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientInvoiceReInvoiceInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork,
            IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientInvoiceReInvoiceInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                #region Verifying parameters

                var clientInvoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p =>
                    p.Id == request.ReInvoiceData.InvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = p => p.CanceledInvoices
                    })
                    ?? throw new GeneralException("El registro de la factura no existe");

                // Only invoices that are Approved or Delivered may be re-invoiced; any
                // other status is rejected before any change is made.
                if (!new[] { InvoiceStatusEnum.Approved, InvoiceStatusEnum.Delivered }.Contains(clientInvoice.Status))
                    throw new GeneralException("La factura tiene un status que no permite la acción");

                // Users with status Deleted are treated as nonexistent. Both include paths are needed so
                // that the primary profile and every extra profile are loaded for the role check.
                var user = await _repository.SingleOrDefault<User>(p =>
                    p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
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
                    }) ?? throw new GeneralException("El usuario autenticado no es válido");

                // The primary profile is always present, and extra profiles are appended after it;
                // duplicate names do no harm because only membership is tested below.
                var loggedUserProfile = new List<string> { user.Employee.Profile.ShortName };
                loggedUserProfile.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // One matching profile is enough: a list such as ["Sales", "PMLeader"] passes,
                // while ["Sales"] alone is rejected.
                if (loggedUserProfile.All(u => !(u == "Admin" || u == "SubDirector" || u == "PMLeader" || u == "Director")))
                    throw new GeneralException("El usuario no tiene permiso para la acción solicitada");

                #endregion

                // The status is set before cloning, so the clone copies it; it is then overwritten
                // with Draft below.
                clientInvoice.Status = InvoiceStatusEnum.CancelPending;

                var clientReInvoice = clientInvoice.Clone();

                // Each invoice that was previously canceled against this one is repointed so that
                // the new copy becomes its re-invoice.
                foreach (var canceled in clientInvoice.CanceledInvoices)
                    canceled.ClientReInvoice = clientReInvoice;

                clientReInvoice.Status = InvoiceStatusEnum.Draft;
                clientReInvoice.RequestedByEmployee = user.Employee;
                // The yyyyMM format from local time gives a six-digit year-month string, with the
                // month zero-padded to two digits.
                clientReInvoice.Period = DateTime.Now.ToString("yyyyMM");

                // A null Comments value would make Trim throw here, and the caller would see it as
                // the wrapped re-invoicing error.
                clientInvoice.CanceledInfo = new ClientInvoiceCanceled
                {
                    ClientInvoiceId = request.ReInvoiceData.InvoiceId,
                    Comments = request.ReInvoiceData.Comments.Trim(),
                    ClientRequest = request.ReInvoiceData.ClientRequestDocument,
                    ClientRequestFilePath = request.ReInvoiceData.ClientRequestFilePath,
                    ClientReInvoice = clientReInvoice
                };

                // The copy is not passed to Update itself; it is reached through CanceledInfo and
                // through the repointed canceled links.
                _repository.Update(clientInvoice);

                // If the save throws, the event is not published and the output port is never
                // called.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(
                    new ClientInvoiceReInvoiceEvent(clientInvoice.CanceledInfo, user.Employee.FullName), cancellationToken);

                // The output port receives the new Draft copy, not the original invoice.
                request.OutputPort.Handle(clientReInvoice);
            }
            catch (Exception e)
            {
                // Only the inner message is kept, so validation errors thrown above also reach
                // callers under this general error text.
                throw new GeneralException("Error al realizar la re-facturación", e.Message);
            }
        }
    }
}
