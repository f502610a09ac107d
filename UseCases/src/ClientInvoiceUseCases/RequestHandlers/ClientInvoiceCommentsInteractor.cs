/*
 * Updates the follow-up comments on one client invoice and announces the change. Handle loads the
 * invoice by id, then the logged-in, non-deleted user with the employee's main and extra profiles.
 * It rejects the request unless a profile short name is in a fixed list and the invoice status
 * still allows edits. Only after the unit of work saves does it publish a
 * ClientInvoiceCommentsEvent through MediatR, so that event's handlers see the stored comments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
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
    /// MediatR dispatches ClientInvoiceCommentsInputPort requests here, and no response value is
    /// returned.
    /// </summary>
    public class ClientInvoiceCommentsInteractor : AsyncRequestHandler<ClientInvoiceCommentsInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;


        public ClientInvoiceCommentsInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Interactor Updates Comments for Invoice Follow
        /// </summary>
        /// <returns>
        /// Task
        /// </returns>
        protected override async Task Handle(ClientInvoiceCommentsInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // An empty include list is passed, so no related entities are loaded with the
                // invoice.
                ClientInvoiceMaster invoice = await this._repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.InvoiceId, []);
                if (invoice is null) {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El registro no existe");
                }
                // Both include specifications start from Employee: the first reaches its Profile,
                // and the second reaches each ExtraProfile's Profile, which the permission check
                // below needs. A user marked Deleted is treated the same as a missing one.
                User user = await this._repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != (BELROREN.Domain.Enums.GeneralStatusEnum.Deleted), [
                    new IncludeSpecificationBase<User>{ Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile }},
                    new IncludeSpecificationBase<User>{ Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, 
                        p => (p as EmployeeExtraProfile).Profile }},
                ]);
                if (user is null) {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El usuario autenticado no es válido");
                }
                // The main profile comes first, then every extra profile. For example, a main
                // "PMLeader" with no extras passes, while a user whose names are all outside the
                // list fails.
                List<string> profiles = [user.Employee.Profile.ShortName];
                profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
                if (profiles.All(u => !(
                  u == "Admin" || u == "SubDirector" || u == "PMLeader" || u == "Director" || u == "NORVATEC_Financial_Controller" || u == "Operational_Admin"
                ))) {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El usuario no tiene permiso para la acción solicitada");
                }
                // Delivered, Canceled, Paid and Approved invoices are locked, and any other status
                // may have its comments replaced.
                if (
                  invoice.Status is BELROREN.Domain.Enums.InvoiceStatusEnum.Delivered or BELROREN.Domain.Enums.InvoiceStatusEnum.Canceled  
                or BELROREN.Domain.Enums.InvoiceStatusEnum.Paid or BELROREN.Domain.Enums.InvoiceStatusEnum.Approved) {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El registro tiene un status que no permite la acción");
                }
                invoice.Comments = request.Comments; 
                this._repository.Update(invoice);
                await this._unitOfWork.SaveChangesAsync();

                await this._mediator.Publish(new ClientInvoiceCommentsEvent(invoice, user.Employee.FullName), cancellationToken);
                invoice = null!;
                user = null!;
            }
            catch (Exception e)
            {
                // This also catches the GeneralExceptions thrown above, so their specific messages
                // reach the caller only as e.Message in the second argument, under a generic outer
                // message.
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al actualizar los comentarios de seguimiento de cobranza", e.Message);
            }
        }
    }
}
