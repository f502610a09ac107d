/*
 * Lists profiles for simple selection, excluding any profile whose short name is Admin, and sends
 * them to the output port; failures are rethrown as a GeneralException with the original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ProfileUseCases.Requests;

namespace UseCases.ProfileUseCases.RequestHandlers
{
    public class ProfileSimpleListInteractor : AsyncRequestHandler<ProfileSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProfileSimpleListInteractor
            (
            ITelnelorReadRepository repository
            )
        {
            _repository = repository;
        }

        protected override async Task Handle(ProfileSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The filter matches on ShortName alone, so renaming that profile's short name
                // would make it appear in this list.
                var profiles = await _repository.Search<Profile>(p => p.ShortName != "Admin");

                request.OutputPort.Handle(profiles);
            }
            catch (Exception e)
            {
                throw new GeneralException("Error al obtener el listado de perfiles", e.Message);
            }
        }
    }
}
