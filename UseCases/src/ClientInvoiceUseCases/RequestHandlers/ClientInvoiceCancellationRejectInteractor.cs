/*
 * Rejects a requested cancellation of a client invoice. It loads the cancellation record with its
 * invoice and checks that the invoice is in one of three cancellation states. It then loads the
 * logged-in user with their primary and extra profiles and applies a profile rule that depends on
 * the status. It requires at least one unsolved issue on the invoice, sets the status to
 * CancelRejected, saves through the unit of work and publishes a rejection event. Any failure
 * along the way is rethrown as a GeneralException.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.RequestHandlers;
using UseCases.ClientInvoiceUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler that returns no value; it runs when a
    /// ClientInvoiceCancellationRejectInputPort is sent through the mediator.
    /// </summary>
    public  class ClientInvoiceCancellationRejectInteractor : AsyncRequestHandler<ClientInvoiceCancellationRejectInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientInvoiceCancellationRejectInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;


        }
        protected override async Task Handle(ClientInvoiceCancellationRejectInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The cancellation record is found by invoice id, and its ClientInvoice is
                // included because every status check and the final status change read or write
                // through it.
                var elemento = await _repository.SingleOrDefault<ClientInvoiceCanceled>(p => p.ClientInvoiceId == request.InvoiceId,
                                                         new IncludeSpecificationBase<ClientInvoiceCanceled>[]
                                                         {
                                                                   new IncludeSpecificationBase<ClientInvoiceCanceled>(x => x.ClientInvoice)
                                                         });
                if(elemento is null)                
                   throw new GeneralException("El registro no existe");

                // Only CancelPending, CancelRequested and CancelApproved pass; any other status,
                // including an already rejected one, stops the handler before the user is even
                // loaded.
                if(!(elemento.ClientInvoice.Status == InvoiceStatusEnum.CancelPending
                    || elemento.ClientInvoice.Status == InvoiceStatusEnum.CancelRequested
                    || elemento.ClientInvoice.Status == InvoiceStatusEnum.CancelApproved))
                       throw new GeneralException("La factura tiene un status que no permite la acción");

                // Deleted users are excluded. Two include paths load Employee.Profile and
                // Employee.ExtraProfiles with each extra profile's Profile, so the ShortName reads
                // below have their data.
                var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                                                                   new IncludeSpecificationBase<User>[]
                                                                   {
                                                                       new IncludeSpecificationBase<User>
                                                                       {
                                                                           Include = p => p.Employee,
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
                                                                                              e => (e as Employee).ExtraProfiles,
                                                                                              p => (p as EmployeeExtraProfile).Profile
                                                                                          }
                                                                       }
                                                                   });
                if(user is null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The primary profile comes first, followed by every extra profile's ShortName;
                // duplicates do no harm because the list is only tested with All. If Employee or
                // Profile is null, this dereference throws and the catch below rewraps it.
                var perfiles = new List<string>() { user.Employee.Profile.ShortName };
                perfiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                //validar perfiles
                if(elemento.ClientInvoice.Status == InvoiceStatusEnum.CancelRequested)
                {
                    // The check throws only when no profile matches either name. For example,
                    // ["Sales", "Operational_Admin"] passes, while ["Sales"] alone throws. A
                    // CancelPending invoice skips both profile checks.
                    if (perfiles.All(p=>p != "Admin" && p != "Operational_Admin" ))
                        throw new GeneralException("El usuario no tiene permisos para la acción solicitada");
                }

                // Operational activations requests need Admin or NORVATEC_Financial_Controller.
                // Requests made by NORVATEC have no profile check at all.
                if (elemento.ClientInvoice.Status == InvoiceStatusEnum.CancelApproved)
                {
                    if (perfiles.All(p => p != "Admin" && p != "NORVATEC_Financial_Controller"))
                        throw new GeneralException("El usuario no tiene permisos para la acción solicitada");
                }


                var observations = await _repository.Search<ClientInvoiceIssue>(p => p.ClientInvoiceId == request.InvoiceId);

                // All returns true on an empty sequence, so an invoice with no issues at all is
                // rejected here just like one whose issues are all solved. At least one unsolved
                // issue must exist.
                if (observations.All(p => p.Solved))
                    throw new GeneralException("Debe especificar las observaciones antes de rechazar la solicitud de factura");

                elemento.ClientInvoice.Status = InvoiceStatusEnum.CancelRejected;

                // The status change is made on the included invoice, but the cancellation record
                // is what gets passed to Update before the unit of work saves.
                _repository.Update(elemento);
                await _unitOfWork.SaveChangesAsync();

                // The event is published only after SaveChangesAsync completes, so a save failure
                // means no event is sent.
                await _mediator.Publish(new ClientInvoiceCancellationRejectEvent(elemento, user.Employee.FullName), cancellationToken);
            }
            catch(Exception ex)
            {
                // Every exception, including the GeneralExceptions thrown above, is wrapped again
                // here. The inner message is passed as the second argument, and the original
                // exception object is not kept.
                throw new GeneralException("Error al aprobar la solicitud de cancelación", ex.Message);
            }
        }
    }
}
