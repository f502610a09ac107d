/*
 * Loads one Recognizance by its Id through the read repository and hands it to the output port
 * carried on the request. Project, client business, currency type, requesting employee, issues and
 * cancellations are loaded with it, along with each cancellation's client invoice. The handler
 * returns nothing itself, so the caller reads the result from the port it supplied.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.RecognizanceUseCases.Requests;



namespace UseCases.RecognizanceUseCases.RequestHandlers;

public class RecognizanceByIdInteractor : AsyncRequestHandler<RecognizanceByIdInputPort>
{

    private readonly ITelnelorReadRepository _repository;

    public RecognizanceByIdInteractor(ITelnelorReadRepository repository)
    {

        _repository = repository;




    }

    protected override async Task Handle(
        RecognizanceByIdInputPort request,
        CancellationToken cancellationToken)
    {

        try
        {

            var Register = await _repository.SingleOrDefault<Recognizance>(
                p => p.Id == request.RecognizanceId,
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

                    new(p => p.RequestedByEmployee),
                    new(p => p.Issues)
                }
            );

            // A missing Id stops here, so the output port is only called with a loaded entity.
            if (Register == null)
            {
                throw new GeneralException("El registro no es válido");
            }

            request.OutputPort.Handle(Register);
        }

        catch (Exception ex)
        {

            // Any failure, including the not-found exception thrown just above, is rethrown as a
            // new GeneralException; only the inner message text is passed on, not the exception
            // object.
            throw new GeneralException("Error al seleccionar el reconocimiento", ex.Message);
        }



    }

}
