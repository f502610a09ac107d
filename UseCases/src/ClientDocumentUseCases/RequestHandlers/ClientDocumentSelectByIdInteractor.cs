/*
 * Fetches one client document by id through the read-only repository, with its DocumentType and
 * only its unsolved issues, and passes it to the output port. A missing document throws
 * GeneralException.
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
    public class ClientDocumentSelectByIdInteractor : AsyncRequestHandler<ClientDocumentSelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientDocumentSelectByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientDocumentSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Two include specifications are passed. The issue one filters on Solved == false,
                // so issues already resolved by an approval are not part of the result.
                ClientDocument? clientDocument = await _repository.SingleOrDefault<ClientDocument>(
                    d => d.Id == request.Id,
                    new IncludeSpecificationBase<ClientDocument>(d => d.DocumentType),
                    new IncludeSpecificationBase<ClientDocument>(d => d.ClientDocumentIssues.Where(i => i.Solved == false))
                );
                if (clientDocument == null)
                {
                    throw new GeneralException($"El registro no existe");
                }

                request.OutputPort.Handle(clientDocument);
            }
            catch (Exception exception)
            {
                // The not-found exception above is caught here too and rewrapped, with its message
                // passed as the second argument.
                throw new GeneralException($"Error al seleccionar el documento de la razón social.", exception.Message);
            }
        }
    }
}
