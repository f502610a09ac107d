/*
 * Clones an existing client invoice on behalf of the logged-in user and hands the copy back
 * through the request's output port. The handler loads the invoice with its details and the user
 * with every employee profile. It checks that at least one profile short name is allowed, then
 * clones the invoice and adjusts the copy. The copy is stored, the changes are saved, and an event
 * is published. Any failure along the way surfaces as a single wrapped GeneralException.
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
    /// Returns no value; the caller gets the cloned invoice only through request.OutputPort.
    /// </summary>
    public class ClientInvoiceCloneInteractor : AsyncRequestHandler<ClientInvoiceCloneInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientInvoiceCloneInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientInvoiceCloneInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Details are included so they are loaded on the master before Clone runs.
                var _master = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.InvoiceId, new IncludeSpecificationBase<ClientInvoiceMaster>(x => x.Details));
                if (_master == null)
                {
                    throw new GeneralException("El registro no existe");
                }
                // Two include specifications reach the primary Profile and each ExtraProfile's
                // Profile; a user with Deleted status is treated as not found.
                var _user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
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
                if (_user == null)
                {
                    throw new GeneralException("El usuario autentica no es válido");
                }
                // The primary profile comes first, then the extras; duplicates don't matter
                // because only membership is tested. For example, a primary "Sales" with an extra
                // "Director" passes, because the check rejects only when every name is outside the
                // four.
                var _profiles = new List<string> { _user.Employee.Profile.ShortName };
                _profiles.AddRange(_user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
                //validando que el usuario tenga perfiles válidos pare realizar la acción
                if (_profiles.All(p => p is not "Admin" and not "SubDirector" and not "PMLeader" and not "Director"))
                {
                    throw new GeneralException("El usuario no tiene permisos para la acción solicitada");
                }
                // The copy gets the current user as requester and starts in Draft status.
                var _newMaster = _master.Clone();
                _newMaster.RequestedByEmployeeId = _user.EmployeeId;
                // The "yyyyMM" format on the local clock gives six digits: a four-digit year
                // followed by a two-digit month.
                _newMaster.Period = DateTime.Now.ToString("yyyyMM");
                _newMaster.Status = InvoiceStatusEnum.Draft;

                // The save runs before publishing, so the event and the output port both receive
                // the entity after SaveChangesAsync has completed.
                await _repository.Create(_newMaster);
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ClientInvoiceCloneEvent(_newMaster, _user.Employee.FullName), cancellationToken);
                request.OutputPort.Handle(_newMaster);
            }
            catch (Exception e)
            {
                // This also catches the not-found and permission GeneralExceptions above, so
                // callers always see this message, with only the inner message passed along.
                throw new GeneralException("Error al clonar la factura", e.Message);
            }
        }
    }
}
