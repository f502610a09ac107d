/*
 * Loads one client invoice by its id, along with the related data a financial report needs, and
 * hands it to the request's output port. The handler reads through a read repository and returns
 * nothing itself; the caller gets the result through the output port. Any failure, including an
 * unknown id, is rethrown as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers;

public class FinancialReportSelectInteractor : AsyncRequestHandler<FinancialReportSelectInputPort>
{
    /// <summary>
    /// Read-only data access used for the single invoice lookup.
    /// </summary>
    private readonly ITelnelorReadRepository _repository;

    public FinancialReportSelectInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(FinancialReportSelectInputPort request,
        CancellationToken cancellationToken)
    {
        try
        {
            // Each specification adds one path of related data to load. Section2 is listed twice
            // because it has two separate chains, one to Supplier and one to Project then Region.
            // ThenIncludes cast the item to the section type so the next navigation can be
            // reached.
            var result = await _repository
                .SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.InvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = p => p.Section1,
                        ThenIncludes =
                        {
                            p => (p as FinancialReportSection1).Project,
                            x => (x as Project).Region
                        }
                    },
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = p => p.Section2,
                        ThenIncludes =
                        {
                            p => (p as FinancialReportSection2).Supplier
                        }
                    },
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = p => p.Section2,
                        ThenIncludes =
                        {
                            p => (p as FinancialReportSection2).Project,
                            x => (x as Project).Region
                        }
                    },
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.CurrencyType),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.ClientLegalAddress.Country),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.TelnelorIssuer),
                    new IncludeSpecificationBase<ClientInvoiceMaster>
                    {
                        Include = x => x.ClientBusiness,
                        ThenIncludes = { x => (x as ClientBusiness).Client }
                    }
                );

            // SingleOrDefault gives null when no invoice has the requested id.
            if (result is null)
            {
                throw new GeneralException("La factura no es válida");
            }

            // The output port receives the invoice only when it was found; this handler does not
            // return it.
            request.OutputPort.Handle(result);
        }
        catch (Exception e)
        {
            // This also catches the not-found exception thrown above. Callers therefore always see
            // this message, with the inner message passed as the second argument.
            throw new GeneralException("Error al consultar la factura del cliente para el reporte financiero",
                e.Message);
        }
    }
}
