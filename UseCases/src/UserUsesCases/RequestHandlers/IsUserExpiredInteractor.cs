/*
 * Answers whether a user's password counts as expired, looking the user up by id among users not
 * marked Deleted through the read-only repository.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using UseCases.UserUsesCases.Requests;
using MediatR;

namespace UseCases.UserUsesCases.RequestHandlers
{
    public class IsUserExpiredInteractor : IRequestHandler<IsUserExpiredInputPort, bool>
    {
        private readonly ITelnelorReadRepository _repository;

        public IsUserExpiredInteractor(ITelnelorReadRepository repository)
        {
            this._repository = repository;
        }

        public async Task<bool> Handle(IsUserExpiredInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                User? user = await this._repository.SingleOrDefault<User>(p => p.Id == request.Id 
                    && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                // A missing user, a user with no expiry date, or an expiry already past all count
                // as expired, so only a future PasswordExpiryUtc yields false.
                return (user is null || user.PasswordExpiryUtc is null || user.PasswordExpiryUtc < DateTime.UtcNow);
            }
            catch(Exception ex)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al consultar el usuario", ex.Message);
            }
        }
    }
}
