/*
 * Reads every client legal document of one project with its legal status, currency and payments.
 * It then sets their exchange values from the non-deleted currency history and hands the list to
 * the output port. Any failure is rethrown as a GeneralException carrying the original message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.RequestHandlers;

/// <summary>
/// Lists the client legal documents of one project, with their exchange data set, through the
/// request's output port.
/// </summary>
public class ProjectClientLegalDocAdvancedListInteractor : AsyncRequestHandler<ProjectClientLegalDocAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ProjectClientLegalDocAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ProjectClientLegalDocAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // A project without documents yields an empty list, and the exchange step then does
            // nothing.
            var documents = await _repository.Search<ProjectClientLegalDocument>(p => p.ProjectId == request.ProjectId,
                new IncludeSpecificationBase<ProjectClientLegalDocument>(p => p.DocumentLegalStatus),
                new IncludeSpecificationBase<ProjectClientLegalDocument>(p => p.CurrencyType),
                new IncludeSpecificationBase<ProjectClientLegalDocument>(p => p.ClientPayments));

            // Deleted history rows are excluded, and the rows are read without tracking.
            var currencyExchanges = await _repository
                .SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);
            // Each document gets the same history list for setting its own exchange values and its
            // payments' exchange values.
            documents.ForEach(d => d.SetClientDocAndPaymentsExchange(currencyExchanges));

            request.OutputPort.Handle(documents);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar los documentos legales del cliente", ex.Message);
        }
    }
}
