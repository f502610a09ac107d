/*
 * Loads every profile together with its employees, leaving out employees whose status is Deleted,
 * and hands the result to the output port; errors are rewrapped in a GeneralException that carries
 * the original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProfileUseCases.Requests;

namespace UseCases.ProfileUseCases.RequestHandlers
{
    public class ProfileAdvancedListInteractor : AsyncRequestHandler<ProfileAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProfileAdvancedListInteractor
            (
            ITelnelorReadRepository repository
            )
        {
            _repository = repository;
        }

        protected override async Task Handle(ProfileAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {

                // Profiles with no remaining employees are still returned, because the status
                // filter applies only to the included collection and not to the profiles.
                var profiles = await _repository.GetAll<Profile>
                    (
                            new IncludeSpecificationBase<Profile>(p => p.Employees.Where(e => e.Status != BELROREN.Domain.Enums.EmployeeStatusEnum.Deleted))
                     );

                request.OutputPort.Handle(profiles);
            }
            catch (Exception e)
            {
                throw new GeneralException("Error al obtener el listado avanzado de perfiles", e.Message);
            }
        }
    }
}
