/*
 * Lists every active project scope: the handler asks the read repository for scopes whose status
 * is Active and passes the list to the request's output port instead of returning it, as this
 * MediatR handler has no response value.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectScopeUseCases.Requests;

namespace UseCases.ProjectScopeUseCases.RequestHandlers
{
    public class ProjectScopeListInteractor : AsyncRequestHandler<ProjectScopeListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectScopeListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectScopeListInputPort request, CancellationToken cancellationToken)
        {
            // The output-port call is inside the try as well, so a failure in either the query or
            // the presenter becomes a GeneralException carrying the original message.
            try
            {
                var result = await _repository.Search<ProjectScope>(e => e.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                request.OutputPort.Handle(result);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al obtener el listado de tipos de proyecto", ex.Message);
            }
        }
    }
}
