/*
 * MediatR handler that loads every project type not marked Deleted, with its Projects navigation,
 * and passes the list to the request's output port instead of returning it. Any failure in the
 * query or in the output port is rethrown as a GeneralException that carries the original message.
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
    public class ProjectTypeAdvancedListInteractor : AsyncRequestHandler<ProjectTypeAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public ProjectTypeAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(ProjectTypeAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Any status other than Deleted is kept, unlike the simple list, which keeps only
                // Active.
                Expression<Func<ProjectType, bool>> condition = t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted;
                var include = new IncludeSpecificationBase<ProjectType>[]
                {
                    new(x => x.Projects)
                };

                var results = await _repository.Search(condition, include);

                request.OutputPort.Handle(results);

            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al obtener el listado avanzado de tipos de proyecto", ex.Message);
            }
        }
    }
}
