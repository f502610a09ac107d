using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// Clase encargada de obtener los datos del reporte de facturación a clientes
    /// </summary>
    public class ClientInvoiceReportInteractor : AsyncRequestHandler<ClientInvoiceReportInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="repository">Repositorio de lectura</param>
        public ClientInvoiceReportInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Método para manejar la solicitud del reporte de facturación a clientes
        /// </summary>
        /// <param name="request">Objeto con la información de la solicitud</param>
        /// <param name="cancellationToken">Token de cancelación</param>
        /// <exception cref="GeneralException">Arroja una excepción en caso de error</exception>
        protected override async Task Handle(ClientInvoiceReportInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Each include names a navigation the report reads; ClientLegalAddress is loaded
                // with its Country, and ClientBusiness with its Client.
                var data = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.ClientInvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.SatPaymentType),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.SatPaymentMethod),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.SatCfdiUsage),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.CurrencyType),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.ClientLegalAddress.Country),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Details),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.TelnelorIssuer),
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = x => x.ClientBusiness,
                        ThenIncludes = { x => (x as ClientBusiness).Client }
                    });
                
                // An unknown id is an error rather than an empty report, so the output port is
                // never handed null.
                if (data == null)
                {
                    throw new GeneralException("La factura no es válida");
                }

                // The result goes out through the request's output port; the handler itself
                // returns nothing.
                request.OutputPort.Handle(data);
            }
            catch (Exception e)
            {
                // Every failure, including the not-found exception above, is rethrown as
                // GeneralException with the inner message as the second argument.
                throw new GeneralException("Error al consultar la factura del cliente para el reporte", e.Message);
            }
        }
    }
}
