/*
 * Fetches a single UserNotification for a UserId and NotificationId pair, with its Notification
 * included, and hands it to the request's OutputPort. A missing row becomes an error instead of
 * being passed on as null.
 */
using MediatR;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using UseCases.UserNotificationUseCases.Requests;

namespace UseCases.UserNotificationUseCases.RequestHandlers
{
    public class UserNotificationSelectByIdInteractor : AsyncRequestHandler<UserNotificationSelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public UserNotificationSelectByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(UserNotificationSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                UserNotification entity = await _repository.SingleOrDefault<UserNotification>(p => p.UserId == request.UserId && p.NotificationId == request.NotificationId
                    ,new IncludeSpecificationBase<UserNotification>(x => x.Notification));

                if (entity == null)
                {
                    // This throw sits inside the try, so the catch below wraps it again; callers
                    // see the outer message with "El registro no existe" as the detail text.
                    throw new GeneralException("El registro no existe");
                }

                request.OutputPort.Handle(entity);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al seleccionar la notificación", ex.Message);
            }
        }
    }
}
