/*
 * MediatR handler that fetches one project type by id, skips Deleted records, loads its Projects
 * and hands it to the request's output port. A missing record becomes an error rather than a null
 * result.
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
    public class ProjectTypeSelectByIdInteractor : AsyncRequestHandler<ProjectTypeSelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public ProjectTypeSelectByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(ProjectTypeSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                Expression<Func<ProjectType, bool>> condition = t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted;
                var include = new IncludeSpecificationBase<ProjectType>[]
                {
                    new(x => x.Projects)
                };

                // SingleOrDefault yields null when no non-deleted record matches the id, for
                // example id 5 whose status is Deleted.
                var results = await _repository.SingleOrDefault(condition, include);

                // This is raised inside the try, so the catch below rewraps it: the caller sees
                // the general select error with this text as the inner detail.
                if(results == null) 
                {
                    throw new GeneralException("El registro no existe");
                }

                request.OutputPort.Handle(results);

            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al seleccionar el tipo de proyecto", ex.Message);
            }
        }
    }
}
