/*
 * Request to create a client document from its data by the logged user, with an output port for a
 * ClientDocument result.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientDocument;

namespace UseCases.ClientDocumentUseCases.Requests;

public record ClientDocumentCreateInputPort(ClientDocumentCreateData ClientDocument, int LoggedUserId, IOutputPort<ClientDocument> OutputPort) : IRequest;
