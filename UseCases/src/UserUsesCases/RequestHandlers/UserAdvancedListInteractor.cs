/*
 * Loads every user not marked Deleted, with its Employee and that employee's Profile eagerly
 * included. The list is handed to the request's output port rather than returned.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using UseCases.UserUsesCases.Requests;
using MediatR;

namespace UseCases.UserUsesCases.RequestHandlers
{
    public class UserAdvancedListInteractor : AsyncRequestHandler<UserAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public UserAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            this._repository = repository;
        }

        protected override async Task Handle(UserAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The ThenIncludes lambda casts its argument with as to the HumanResources
                // Employee type to reach Profile, with null-forgiving operators on both.
                IncludeSpecificationBase<User>[] includes = {
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee!,
                        ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee)!.Profile! }
                    },
                };

                List<User> results = await this._repository.Search<User>(p => p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, includes);

                request.OutputPort.Handle(results);
            }
            catch (Exception ex)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al obtener el listado avanzado de usuarios", ex.Message);
            }
        }
    }
}
