/*
 * Reads one client business and its related data through the read repository, and rejects an id
 * that matches nothing. It then looks up the business's creation log entry and passes both results
 * to the output port as a two-key dictionary. Every failure, including the not-found case, leaves
 * as a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientBusinessUseCases.Requests;

namespace UseCases.ClientBusinessUseCases.RequestHandlers;

/// <summary>
/// Loads one client business with what its detail shows (type, industry, country, client,
/// documents, open issues) and the date of its creation event, and hands both to the output port.
/// </summary>
public class ClientBusSelectByIdInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ClientBusSelectByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override async Task Handle(ClientBusSelectByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The issues include carries a filter, so only unsolved issues are requested; each
            // document is cast to ClientDocument so that its DocumentType loads as a second level.
            var clientBusiness = await _repository.SingleOrDefault<ClientBusiness>(cb => cb.Id == request.Id,
                new IncludeSpecificationBase<ClientBusiness>(cb => cb.ClientType),
                new IncludeSpecificationBase<ClientBusiness>(cb => cb.ClientIndustry),
                new IncludeSpecificationBase<ClientBusiness>(cb => cb.Address.Country),
                new IncludeSpecificationBase<ClientBusiness>(cb => cb.Client),
                new IncludeSpecificationBase<ClientBusiness>
                {
                    Include = cb => cb.Documents,
                    ThenIncludes = { d => (d as ClientDocument).DocumentType }
                },
                new IncludeSpecificationBase<ClientBusiness>(cb => cb.ProjectLegalDocuments),
                new IncludeSpecificationBase<ClientBusiness>(cb => cb.ClientBusinessIssues.Where(i => !i.Solved)));
            if (clientBusiness is null)
            {
                throw new GeneralException("El registro no existe");
            }

            // Without a creation record the business counts as created today.
            var created = await _repository.FirstOrDefault<LogEvent>(l => l.EntityType == EntityTypeEnum.ClientBusiness && l.EntityId == clientBusiness.Id && l.EventType == EventTypeEnum.Created);

            // Receivers read these exact keys, "clientBusiness" and "createdDate", so renaming
            // either breaks them; the date is the log entry's CreatedDate when one exists.
            request.OutputPort.Handle(new Dictionary<string, object?>
            {
                { "clientBusiness", clientBusiness },
                { "createdDate", created?.CreatedDate ?? DateTime.Today }
            });
        }
        catch (Exception ex)
        {
            // This also catches the not-found GeneralException above and rethrows it under this
            // message, passing the inner message as the second argument.
            throw new GeneralException("Error al seleccionar la razón social", ex.Message);
        }
    }
}
