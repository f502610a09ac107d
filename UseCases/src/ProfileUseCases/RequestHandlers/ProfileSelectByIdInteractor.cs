/*
 * Fetches one profile by the request's Id, including its employees that are not Deleted, and sends
 * it to the output port; a missing profile or any other failure ends in a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProfileUseCases.Requests;

namespace UseCases.ProfileUseCases.RequestHandlers
{
    public class ProfileSelectByIdInteractor : AsyncRequestHandler<ProfileSelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProfileSelectByIdInteractor
            (
            ITelnelorReadRepository repository
            )
        {
            _repository = repository;
        }

        protected override async Task Handle(ProfileSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var profile = await _repository.SingleOrDefault<Profile>
                    (
                            p => p.Id == request.Id,
                            new IncludeSpecificationBase<Profile>(p => p.Employees.Where(e => e.Status != BELROREN.Domain.Enums.EmployeeStatusEnum.Deleted))
                     );

                // This exception is raised inside the try, so the catch below rewraps it: the
                // caller sees the generic selection error, with "El registro no existe" passed as
                // the message argument.
                if (profile == null)
                    throw new GeneralException("El registro no existe");

                request.OutputPort.Handle(profile);
            }
            catch (Exception e)
            {
                throw new GeneralException("Error al seleccionar el perfil", e.Message);
            }
        }
    }
}
