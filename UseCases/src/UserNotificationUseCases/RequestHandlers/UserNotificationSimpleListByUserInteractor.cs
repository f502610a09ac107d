/*
 * Lists only the unread notifications of one user by filtering on UserId and Read == false and
 * including each row's Notification, then passes the list to the request's OutputPort.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.UserNotificationUseCases.Requests;

namespace UseCases.UserNotificationUseCases.RequestHandlers
{
    public class UserNotificationSimpleListByUserInteractor : AsyncRequestHandler<UserNotificationSimpleListByUserInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public UserNotificationSimpleListByUserInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(UserNotificationSimpleListByUserInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Unlike the advanced list, this filter drops rows already marked read, such as
                // those updated by the save-as-read handler.
                List<UserNotification> entities = await _repository.Search<UserNotification>(p => p.UserId == request.UserId && p.Read == false,
                    new IncludeSpecificationBase<UserNotification>(x => x.Notification));

                request.OutputPort.Handle(entities);
            }
            catch (Exception ex)
            {
                // Errors are rethrown as GeneralException with the original message text.
                throw new GeneralException("Error al obtener el listado de notificaciones del usuario", ex.Message);
            }
        }
    }
}
