/*
 * Marks one notification as read for one user. It fetches the UserNotification row that matches
 * both UserId and NotificationId through the writable repository, sets Read and DateTimeRead, and
 * then commits through the unit of work. Nothing is sent to an output port.
 */
using MediatR;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using UseCases.UserNotificationUseCases.Requests;

namespace UseCases.UserNotificationUseCases.RequestHandlers
{
    public class UserNotificationSaveAsReadInteractor : AsyncRequestHandler<UserNotificationSaveAsReadInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;

        public UserNotificationSaveAsReadInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
        }

        protected override async Task Handle(UserNotificationSaveAsReadInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The pair of UserId and NotificationId identifies the row; FirstOrDefault takes
                // the first match if several exist.
                UserNotification entity = await _repository.FirstOrDefault<UserNotification>(p => p.UserId == request.UserId && p.NotificationId == request.NotificationId);

                //Actualizar como leida
                entity.Read = true;
                // DateTime.Now records the server's local time, not UTC, and marking an already
                // read row again overwrites this timestamp.
                entity.DateTimeRead = DateTime.Now;

                //Save changes
                await _unitOfWork.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al actualizar la notificación como leida para el usuario", ex.Message);
            }
        }
    }
}
