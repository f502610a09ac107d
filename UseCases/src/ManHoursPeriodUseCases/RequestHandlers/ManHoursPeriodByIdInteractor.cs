/*
 * Looks up one ManHoursPeriod by the Id carried in the request and hands it to the request's
 * output port instead of returning it. A missing record, or any failure in the repository or the
 * output port, reaches the caller as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases.ManHoursPeriodUseCases.Requests;

namespace UseCases.ManHoursPeriodUseCases.RequestHandlers
{
    /// <summary>
    /// Recupera un <see cref="ManHoursPeriod"/> por su Id
    /// </summary>
    public class ManHoursPeriodByIdInteractor(ITelnelorReadRepository repository)
        : AsyncRequestHandler<ManHoursPeriodByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository = repository;

        protected override async Task Handle(ManHoursPeriodByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                ManHoursPeriod? entity = await _repository.SingleOrDefault<ManHoursPeriod>(p => p.Id == request.ManHoursPeriodId);
                if (entity is null)
                {
                    // The catch below also catches this exception, so callers receive it wrapped,
                    // with this text passed on as the inner message.
                    throw new GeneralException("El registro no es válido");
                }
                // The Task carries no value, so the output port is the only way the entity reaches
                // the caller.
                request.OutputPort.Handle(entity);
            }
            catch (Exception ex)
            {
                // Only ex.Message goes into the new exception, not the exception object itself.
                throw new GeneralException("Error al seleccionar el periodo de HH", ex.Message);
            }
        }
    }
}
