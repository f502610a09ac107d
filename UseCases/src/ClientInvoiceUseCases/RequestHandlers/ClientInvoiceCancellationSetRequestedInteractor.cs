/*
 * Moves a client invoice cancellation from pending to requested. It loads the cancellation record
 * with its invoice, requires the invoice status to be CancelPending, then loads the active
 * logged-in user with the main and extra profiles of their employee and requires at least one
 * profile short name to be "Admin" or "NORVATEC_Financial_Controller". It then sets the new status
 * and request date, optionally attaches the support email file, saves through the unit of work and
 * publishes an event with the record and the employee's full name.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;

using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Enums;
#endregion

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// Interactor de dominio del caso de uso
    /// </summary>
    public class ClientInvoiceCancellationSetRequestedInteractor : AsyncRequestHandler<ClientInvoiceCancellationSetRequestedInputPort>
    {
        /// <summary>
        /// Repositorio de lectura del servicio
        /// </summary>
        private readonly ITelnelorRepository _readRepository;
        /// <summary>
        /// Repositorio de acciones
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Manejador de eventos
        /// </summary>
        private readonly IMediator _mediator;

        /// <summary>
        /// Constructor  de la clase
        /// </summary>
        /// <param name="readRepository">Contexto de negocio</param>
        /// <param name="unitOfWork">Repositorio de acciones</param>
        /// <param name="mediator">Manejador de eventos</param>
        public ClientInvoiceCancellationSetRequestedInteractor(ITelnelorRepository readRepository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            // The read repository serves both the lookups and the staging of the update, while the
            // unit of work only commits.
            _readRepository = readRepository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }
        /// <summary>
        /// Método de ejecución del caso de uso
        /// </summary>
        /// <param name="request">Datos requeridos</param>
        /// <param name="cancellationToken">Token de cancelación</param>
        /// <returns>Tarea en ejecución</returns>
        protected override async Task Handle(ClientInvoiceCancellationSetRequestedInputPort request, CancellationToken cancellationToken)
        {
            // Every exception below, including the validation GeneralExceptions, is caught and
            // replaced, so callers always receive the outer message with the inner message text.
            try
            {
                // The invoice is loaded eagerly because both the status check and the status
                // change go through ClientInvoice.
                var invoiceCancelationQuery = await _readRepository.SingleOrDefault(p => p.ClientInvoiceId == request.CancelData.ClientInvoiceId,
                new IncludeSpecificationBase<ClientInvoiceCanceled>(x => x.ClientInvoice));

                if (invoiceCancelationQuery == null)
                {
                    throw new GeneralException("El registro no existe");
                }
                //Validando que se encuentre en un estatus válido
                if (invoiceCancelationQuery.ClientInvoice.Status != InvoiceStatusEnum.CancelPending)
                {
                    // Only CancelPending can advance, so repeating the request on an invoice
                    // already in CancelRequested is rejected here.
                    throw new GeneralException("La factura tiene un status que no permite la acción");
                }

                //Validando que el usuario esté facultado para eliminar facturas
                var user = await _readRepository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Inactive,
                new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).Profile },
                },
                new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).ExtraProfiles, e => (e as EmployeeExtraProfile).Profile },
                });

                // Null when the id is unknown or the user is inactive.
                if (user == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // The main profile and all extra profiles are gathered, so permission can come
                // from any of them; repeated names are harmless because only a match is checked.
                var allProfiles = new List<string> { user.Employee.Profile.ShortName};

                allProfiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Verificar si alguno de los perfiles está autorizado
                bool hasAnyDuplicate = allProfiles.Any(p =>  p == "Admin" || p == "NORVATEC_Financial_Controller");

                // hasAnyDuplicate is true when at least one profile matches an authorized short
                // name.
                if (!hasAnyDuplicate)
                {
                    throw new GeneralException("El usuario no tiene permisos para la acción solicitada");
                }

                //Cancelando factura
                invoiceCancelationQuery.ClientInvoice.Status = InvoiceStatusEnum.CancelRequested;
                // DateTime.Today keeps only the local date, with the time at midnight.
                invoiceCancelationQuery.SetRequestedDate = DateTime.Today;

                // A blank file name leaves the stored file and path unchanged; otherwise both are
                // overwritten, even if the path is blank.
                if (!string.IsNullOrWhiteSpace(request.CancelData.SupportEmailFile))
                {
                    invoiceCancelationQuery.SupportEmailFile = request.CancelData.SupportEmailFile;
                    invoiceCancelationQuery.SupportEmailFilePath = request.CancelData.SupportEmailFilePath;
                }

                _readRepository.Update(invoiceCancelationQuery);

                // The event is published only after a successful save, so a failed save raises no
                // notification.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ClientInvoiceCancellationSetRequestedEvent(invoiceCancelationQuery, user.Employee.FullName),
                cancellationToken);
            }
            catch (Exception ex)
            {
                // Only the inner exception's message is kept, not the exception itself.
                throw new GeneralException("Error al solicitar la cancelación de la factura", ex.Message);

            }
        }

    }
}
