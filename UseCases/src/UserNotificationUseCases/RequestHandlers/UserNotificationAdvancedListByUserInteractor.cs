/*
 * Lists all of one user's UserNotification rows, read and unread, and requests each row's
 * Notification through an include specification. Results go to the request's OutputPort, since an
 * AsyncRequestHandler returns no response.
 */
using MediatR;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using UseCases.UserNotificationUseCases.Requests;

namespace UseCases.UserNotificationUseCases.RequestHandlers
{
    public class UserNotificationAdvancedListByUserInteractor : AsyncRequestHandler<UserNotificationAdvancedListByUserInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public UserNotificationAdvancedListByUserInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(UserNotificationAdvancedListByUserInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                List<UserNotification> entities = await _repository.Search<UserNotification>(p => p.UserId == request.UserId, new IncludeSpecificationBase<UserNotification>(x => x.Notification));

                request.OutputPort.Handle(entities);
            }
            catch (Exception ex)
            {
                // Any error, including one thrown inside the output port, is rethrown as
                // GeneralException carrying only the original message text.
                throw new GeneralException("Error al obtener el listado de notificaciones del usuario", ex.Message);
            }
        }
    }
}
