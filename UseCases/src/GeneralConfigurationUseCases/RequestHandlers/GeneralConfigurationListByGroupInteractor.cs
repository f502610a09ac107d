/*
 * Handles a request to list the general configuration entries of one property group. It queries
 * the read repository by group, hands the whole result to the request's output port, and turns any
 * failure into a GeneralException that carries the inner message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using BELROREN.Domain.POCOEntities;
using UseCases.GeneralConfigurationUseCases.Requests;
using BELROREN.Domain.Specifications;

namespace UseCases.GeneralConfigurationUseCases.RequestHandlers
{
	public class GeneralConfigurationListByGroupInteractor : AsyncRequestHandler<GeneralConfigurationListByGroupInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public GeneralConfigurationListByGroupInteractor(ITelnelorReadRepository repository)
        {
			_repository = repository;
        }
		protected override async Task Handle(GeneralConfigurationListByGroupInputPort request, CancellationToken cancellationToken)
		{
			try
			{
				// GroupId is cast to PropertyGroupEnum for the comparison; an explicit enum cast
				// does not fail on a value with no named member.
				var collection = await _repository.Search<GeneralConfiguration>(p=>p.PropertyGroup == (BELROREN.Domain.Enums.PropertyGroupEnum)request.GroupId, 
                    Array.Empty<IncludeSpecificationBase<GeneralConfiguration>>());

				request.OutputPort.Handle(collection);
			}
			catch (Exception ex)
			{
				throw new GeneralException("Error al listar los datos de configuración", ex.Message);
			}
		}
	}
}
