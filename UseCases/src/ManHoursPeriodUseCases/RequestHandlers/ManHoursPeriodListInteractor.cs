/*
 * Loads every ManHoursPeriod through the read-only repository and passes the whole collection to
 * the request's output port, which builds the response; Handle itself returns nothing.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases.ManHoursPeriodUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;

namespace UseCases.ManHoursPeriodUseCases.RequestHandlers;

public class ManHoursPeriodListInteractor : AsyncRequestHandler<ManHoursPeriodListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ManHoursPeriodListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ManHoursPeriodListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var periods = await _repository.GetAll<ManHoursPeriod>();

            request.OutputPort.Handle(periods);
        }
        catch (Exception e)
        {
            // Failures from the repository and from the output port both end up here and are
            // rethrown carrying only the caught message.
            throw new GeneralException("Error al listar los periodos de HH", e.Message);
        }
    }
}
