/*
 * MediatR request with no response value; it carries only the output port that accepts a sequence
 * of client document types.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientDocumentTypeUseCases.Requests;

public record ClientDocumentTypeAdvancedListInputPort(IOutputPort<IEnumerable<ClientDocumentType>> OutputPort)
    : IRequest;
