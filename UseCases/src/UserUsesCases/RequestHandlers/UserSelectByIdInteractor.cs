/*
 * Handles UserSelectByIdInputPort: loads one non-deleted User by id, with its Employee and that
 * Employee's Profile named for inclusion, and passes it to OutputPort. Any exception inside,
 * including the not-found case and one thrown by OutputPort, is rethrown as GeneralException.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using UseCases.UserUsesCases.Requests;
using MediatR;

namespace UseCases.UserUsesCases.RequestHandlers
{
    public class UserSelectByIdInteractor : AsyncRequestHandler<UserSelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public UserSelectByIdInteractor(ITelnelorReadRepository repository)
        {
            this._repository = repository;
        }

        protected override async Task Handle(UserSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The Status filter makes a soft-deleted user with this id count as missing.
                User? user = await this._repository.SingleOrDefault<User>(
                    p => p.Id == request.Id && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee!,
                        ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee)!.Profile! }
                    });

                if (user is null)
                {
                    // Caught by the catch below, so callers see the outer message with this text
                    // as ex.Message.
                    throw new BELROREN.Domain.Exceptions.GeneralException("El registro no existe");
                }

                request.OutputPort.Handle(user);
            }
            catch (Exception ex)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al seleccionar el usuario", ex.Message);
            }
        }
    }
}
