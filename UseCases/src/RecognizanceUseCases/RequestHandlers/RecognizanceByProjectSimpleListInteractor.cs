/*
 * Lists one project's Recognizances that can still be picked, plus the one named by
 * RecognizanceId, and passes them to the request's output port. The repository search filters on
 * project, status and remaining uncancelled amount. It loads project, client business, currency
 * type, requesting employee and cancellations with their client invoices, but not issues. Any
 * failure is rethrown as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RecognizanceUseCases.Requests;

namespace UseCases.RecognizanceUseCases.RequestHandlers;

public class RecognizanceByProjectSimpleListInteractor : AsyncRequestHandler<RecognizanceByProjectSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public RecognizanceByProjectSimpleListInteractor(
        ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    /// <summary>
    /// Results travel through request.OutputPort rather than a return value.
    /// </summary>
    protected override async Task Handle(
        RecognizanceByProjectSimpleListInputPort request,
        CancellationToken cancellationToken)
    {
        try
        {
            // Approved rows qualify only while cancellations total less than the amount, e.g. 100
            // with 60 cancelled stays, with 100 cancelled drops out; the requested Id is included
            // whatever its status, but only within the same project.
            var registers = await _repository.Search<Recognizance>(
                r => r.ProjectId == request.ProjectId &&
                    ((r.Status == BELROREN.Domain.Enums.RecognizanceStatusEnum.Approved &&
                      r.Cancellations.Sum(p => p.Amount) < r.Amount) ||
                    r.Id == request.RecognizanceId),
                    new IncludeSpecificationBase<Recognizance>[]
               {
                    new(p => p.Project),
                    new(p => p.ClientBusiness),
                    new(p => p.CurrencyType),
                    new()
                    {
                        Include = p => p.Cancellations,
                        ThenIncludes = { p => (p as RecognizanceCancellation)!.ClientInvoice }
                        
                    },

                    new(p => p.RequestedByEmployee)
               }
            );

           

            // The list is passed on as returned and may be empty, since no not-found check is made
            // here.
            request.OutputPort.Handle(registers);
        }
        catch (Exception ex)
        {
            // Only the original message text is passed on, not the exception object.
            throw new GeneralException("Error al listar reconocimientos", ex.Message);
        }
    }
}
