/*
 * Handles a MediatR request to move a client invoice forward. It loads the invoice with its
 * requesting employee and its issues, then loads the calling user with every profile. It picks the
 * allowed status move from the short names of those profiles, then saves the change and publishes
 * an event. The event is published only after SaveChangesAsync completes. Any exception raised
 * inside, including this method's own GeneralExceptions, is rethrown as one GeneralException.
 */
using MediatR;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using System;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// Moves a client invoice one approval step. Only two moves exist: Issued to
    /// Approved, and RequestApproved to Issued, chosen by invoice status and the caller's
    /// profiles.
    /// </summary>
    public class ClientInvoiceApproveInvoiceInteractor : AsyncRequestHandler<ClientInvoiceApproveInvoiceInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public ClientInvoiceApproveInvoiceInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;

        }
        protected override async Task Handle(ClientInvoiceApproveInvoiceInputPort request, CancellationToken cancellationToken)
        {


            try
            {

                // The invoice is loaded with its requesting employee's extension and its Issues
                // collection, because the RequestApproved branch walks Issues to close them.
                ClientInvoiceMaster entity = await _repository.SingleOrDefault<ClientInvoiceMaster>(
                    p => p.Id == request!.InvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>()
                    {
                       Include = p => p.RequestedByEmployee,
                       ThenIncludes =
                       {
                           e=> (e as Employee).EmployeeExtension,
                       }
                    },
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Issues)
               );
              

                if (entity == null)
                {
                    throw new GeneralException("El registro no existe");

                }
                // Only Issued and RequestApproved invoices can move, and any other status fails
                // here before the user is even loaded.
                if (entity.Status != InvoiceStatusEnum.Issued && entity.Status != InvoiceStatusEnum.RequestApproved)
                {
                    throw new GeneralException("La factura tiene un status que no permite la acción");

                }
                // The user must exist and not have status Deleted. Both profiles are loaded because the
                // permission check below reads them.
                User? loggedUser = await _repository.SingleOrDefault<User>(
                  p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                   new IncludeSpecificationBase<User>()
                   {
                       Include = p => p.Employee,
                       ThenIncludes =
                       {
                           e => (e as Employee).Profile,
                       }
                   },
                   new IncludeSpecificationBase<User>()
                   {

                       Include = p => p.Employee,
                       ThenIncludes =
                       {
                           e => (e as Employee).ExtraProfiles,
                           p => (p as EmployeeExtraProfile).Profile,
                       }
                   }

               );
                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }


                // The list holds the main profile's short name first, then one entry for each
                // extra profile. Duplicates are harmless because the checks below only use Any.
                var permissions = new List<string> { loggedUser.Employee.Profile.ShortName };
                permissions.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => (e.Profile.ShortName)));

                // The RequestApproved branch is checked first, so an Admin, who matches both branches,
                // gets whichever move fits the current status.
                if (permissions.Any(u => u == "Admin" || u == "NORVATEC_Financial_Controller") && entity.Status == InvoiceStatusEnum.RequestApproved)
                {
                    // Moving back to Issued needs the invoice number, issue date, PDF and XML all
                    // present. Strings that are empty or only whitespace count as missing.
                    if (string.IsNullOrWhiteSpace(entity.InvoiceNumber) || entity.IssuedDate == null || string.IsNullOrWhiteSpace(entity.InvoicePdf) || string.IsNullOrWhiteSpace(entity.InvoiceXml))
                    {
                        throw new GeneralException("Debe actualizar la información y archivos de la emisión de la factura");

                    }
                    entity.Status = InvoiceStatusEnum.Issued;
                    // This move closes every open issue, and issues already solved are left
                    // unchanged.
                    foreach (ClientInvoiceIssue issue in entity.Issues)
                    {
                        if (!issue.Solved)
                        {
                            issue.Solved = true;
                        }
                    }
                }
                else if (permissions.Any(u => u == "Admin" || u == "Operational_Admin") && entity.Status == InvoiceStatusEnum.Issued)
                {
                    // An Admin or Operational_Admin gets final approval of an Issued invoice, and
                    // issues are not touched. For example, an Operational_Admin with no other
                    // profile acting on a RequestApproved invoice matches neither branch and
                    // reaches the permission error.
                    entity.Status = InvoiceStatusEnum.Approved;
                }
                else
                {
                    throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
                }




                // The update is reached only when one branch has set a new status.
                // SaveChangesAsync is called without the cancellation token.
                _repository.Update(entity);
                await _unitOfWork.SaveChangesAsync();

                // The event carries the updated invoice and the approver's full name, taken from
                // the user loaded above.
                await _mediator.Publish(new ClientInvoiceApproveInvoiceEvent(entity, loggedUser.Employee.FullName), cancellationToken);

                entity = null;
                loggedUser = null;

            }
            catch (Exception e)
            {
                // Every failure is rewrapped with this message, and the caught exception's Message
                // is passed as the second argument. So a missing record or a permission error also
                // surfaces under this message.
                throw new GeneralException("Error al aprobar la factura del cliente", e.Message );
            }
        }
    }
}
