/*
 * Handles the project delivery list request by reading every ProjectDelivery whose status is
 * Active and handing that list to the request's output port.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ProjectDeliveryUseCases.Requests;

namespace UseCases.ProjectDeliveryUseCases.RequestHandlers
{
    public class ProjectDeliverySimpleListInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ProjectDeliverySimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository = repository;

        protected override async Task Handle(ProjectDeliverySimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                List<ProjectDelivery> deliveryTypes = await _repository.Search<ProjectDelivery>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                // An empty result is still handed to the output port.
                request.OutputPort.Handle(deliveryTypes);
            }
            catch (Exception ex)
            {
                // Failures from the search or from the output port are both wrapped; only the
                // original message text goes into GeneralException, not the exception object.
                throw new GeneralException("Error al listar Project Delivery", ex.Message);
            }
        }
    }
}
