/*
 * Lists every client document belonging to one business: it queries the read-only repository by
 * the request's ClientBusinessId, loads each document's DocumentType along with it, and hands the
 * resulting list to the request's output port instead of returning it.
 */
using System.Linq.Expressions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Specifications;
using MediatR;
using BELROREN.Domain.POCOEntities.Client;
using UseCases.ClientDocumentUseCases.Requests;

namespace UseCases.ClientDocumentUseCases.RequestHandlers
{
    public class ClientDocumentAdvancedListInteractor : AsyncRequestHandler<ClientDocumentAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientDocumentAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientDocumentAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Finding no documents is not treated as an error here; whatever list Search
                // yields goes to the output port unchanged.
                List<ClientDocument> clientDocuments = await _repository.Search<ClientDocument>(
                    d => d.ClientBusinessId == request.ClientBusinessId,
                    new IncludeSpecificationBase<ClientDocument>(x => x.DocumentType)
                );
                request.OutputPort.Handle(clientDocuments);
            }
            catch (Exception exception)
            {
                throw new GeneralException($"Error al consultar los documentos de la razón social.", exception.Message);
            }
        }
    }
}
