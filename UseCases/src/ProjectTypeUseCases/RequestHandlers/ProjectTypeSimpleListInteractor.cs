/*
 * MediatR handler that lists only Active project types, without related entities, and sends the
 * results to the request's output port. Errors from the repository or the output port are rethrown
 * as a GeneralException with the original message.
 */
using MediatR;
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases.ProjectTypeUseCases.Requests;
using BELROREN.Domain.Enums;

namespace UseCases.ProjectTypeUseCases.RequestHandlers
{
    public class ProjectTypeSimpleListInteractor : AsyncRequestHandler<ProjectTypeSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public ProjectTypeSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(ProjectTypeSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Records in any status other than Active are left out, not just Deleted ones.
                Expression<Func<ProjectType, bool>> condition = t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active;
                // The empty array asks the repository for no navigation properties, unlike the
                // advanced list, which loads Projects.
                var include = new IncludeSpecificationBase<ProjectType>[]
                {
                };

                var results = await _repository.Search(condition, include);

                request.OutputPort.Handle(results);

            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al obtener el listado de tipos de proyecto", ex.Message);
            }
        }
    }
}
