/*
 * Handles a MediatR request that updates an existing client document. It loads the stored record
 * and the logged-in, non-deleted user with their employee, applies the requested changes, saves
 * through the unit of work, then publishes an update event carrying the record and the employee's
 * full name. Changing the document type or supplying a new file path puts the record back to
 * Pending status. Any failure, including the handler's own validation errors, is rethrown as a
 * GeneralException.
 */
using BELROREN.Domain;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using UseCases.ClientDocumentUseCases.Notifications;
using UseCases.ClientDocumentUseCases.Requests;

namespace UseCases.ClientDocumentUseCases.RequestHandlers
{
    public class ClientDocumentUpdateInteractor : AsyncRequestHandler<ClientDocumentUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientDocumentUpdateInteractor(ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientDocumentUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var record = await _repository.SingleOrDefault<ClientDocument>(d => d.Id == request.ClientDocument.Id);
                
                if (record is null)
                    throw new GeneralException("El registro no existe");

                var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new BELROREN.Domain.Specifications.IncludeSpecificationBase<User>(x => x.Employee));

                if (user is null)
                    throw new GeneralException("El usuario registrado no existe");

                #region Busqueda y seteo de códigos

                // The new type is looked up only when it differs from the stored one, and a
                // deleted or unknown type is rejected.
                if (record.DocumentTypeId != request.ClientDocument.DocumentTypeId)
                {
                    var requestedDocumentType = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.ClientDocumentType>(t => t.Id == request.ClientDocument.DocumentTypeId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                    if (requestedDocumentType is null)
                        throw new GeneralException("El tipo de documento no es válido");

                    record.DocumentTypeId = requestedDocumentType.Id;
                    record.Status = BELROREN.Domain.Enums.GenericFlowStatusEnum.Pending;
                }

                // A blank or whitespace path keeps the current file, and FileName is replaced only
                // together with the path.
                if (!string.IsNullOrWhiteSpace(request.ClientDocument.FilePath))
                {
                    record.Status = BELROREN.Domain.Enums.GenericFlowStatusEnum.Pending;
                    record.FileName = request.ClientDocument.FileName;
                    record.FilePath = request.ClientDocument.FilePath;
                }

                #endregion

                // Description is always overwritten with the request value, even when that value
                // is empty.
                record.Description = request.ClientDocument.Description;

                // Update only stages the change; nothing is persisted until SaveChangesAsync runs,
                // so both calls must stay in this order.
                _repository.Update(record);
                await _unitOfWork.SaveChangesAsync();

                // The event is published after saving and relies on the Employee include in the
                // user query.
                await _mediator.Publish(new ClientDocumentUpdateEvent(record, user.Employee.FullName), cancellationToken);
            }
            catch (Exception exc)
            {
                // The catch also wraps the GeneralExceptions thrown above, passing only their
                // message along.
                throw new GeneralException("Error al actualizar el documento del cliente.", exc.Message);
            }
        }
    }
}
