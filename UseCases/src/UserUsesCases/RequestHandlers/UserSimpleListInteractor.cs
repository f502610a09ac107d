/*
 * Sends all users with Active status, together with their Employee, to the request's output port.
 * Unlike the advanced list, users in any other status are left out and the employee's Profile is
 * not loaded.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using UseCases.UserUsesCases.Requests;
using MediatR;

namespace UseCases.UserUsesCases.RequestHandlers
{
    public class UserSimpleListInteractor : AsyncRequestHandler<UserSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public UserSimpleListInteractor(ITelnelorReadRepository repository)
        {
            this._repository = repository;
        }

        protected override async Task Handle(UserSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The single include uses the constructor form, with no ThenIncludes.
                List<User> users = await this._repository.Search<User>(
                    p => p.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active, 
                        new IncludeSpecificationBase<User>(x => x.Employee!)
                );

                request.OutputPort.Handle(users);
            }
            catch(Exception ex)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al obtener listado de usuarios", ex.Message);
            }
        }
    }
}
