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
    /// Clase encargada del caso de uso para actualizar el status de la factura a enviada al cliente
    /// </summary>
    public class ClientInvoiceSentToClientInteractor : AsyncRequestHandler<ClientInvoiceSentToClientInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="repository">Repositorio de lectura y escritura</param>
        /// <param name="unitOfWork">Unidad de trabajo</param>
        /// <param name="mediator">Variable mediadora para publicar eventos</param>
        public ClientInvoiceSentToClientInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Método para administrar el caso de uso
        /// </summary>
        /// <param name="request">Mensaje de datos entrante con la información de la solicitud</param>
        /// <param name="cancellationToken">Token de cancelación de la solicitud</param>
        /// <exception cref="GeneralException">Excepción en caso de error</exception>
        protected override async Task Handle(ClientInvoiceSentToClientInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                ClientInvoiceMaster? invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.InvoiceId);

                if (invoice == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Users marked Deleted count as not found. Both includes start from Employee: one
                // loads the main Profile, the other each ExtraProfile with its Profile, which the
                // permission check reads.
                User? user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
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
                    });

                if (user == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // The main profile and every extra profile form one list, and it is never empty
                // because the main profile is always added.
                List<string> userProfiles = new() { user.Employee.Profile.ShortName };

                userProfiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Holding any one of Admin, SubDirector, PMLeader or Director, as main or extra
                // profile, grants the action.
                if (userProfiles.All(u => u != "Admin" && u != "SubDirector" && u != "PMLeader" && u != "Director"))
                {
                    throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
                }

                // Only an Admin main profile skips the status rule; Admin held as an extra profile
                // does not. Everyone else may act only on invoices in Approved.
                if (user.Employee.Profile.ShortName != "Admin" && invoice.Status != InvoiceStatusEnum.Approved)
                {
                    throw new GeneralException("El registro tiene un status que no permite la acción");
                }

                // The time of day is dropped, so only the date is stored.
                invoice.SentToClientDate = request.SentToClientDate.Date;
                invoice.Status = InvoiceStatusEnum.Delivered;

                _repository.Update(invoice);

                // Saved before publishing, so a failed save publishes no event.
                await _unitOfWork.SaveChangesAsync();

                // The event carries the updated invoice and the acting employee's full name.
                await _mediator.Publish(new ClientInvoiceSentToClientEvent(invoice, user.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                // Any failure, including the validation exceptions above, is rethrown as
                // GeneralException with the inner message as the second argument.
                throw new GeneralException("Error al actualizar la información de la factura", e.Message);
            }
        }
    }
}
