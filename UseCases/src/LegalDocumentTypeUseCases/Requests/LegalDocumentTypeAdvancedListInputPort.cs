/*
 * A MediatR request that returns nothing and carries the output port for a list of
 * LegalDocumentType values.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.LegalDocumentTypeUseCases.Requests;

public record LegalDocumentTypeAdvancedListInputPort(IOutputPort<IEnumerable<LegalDocumentType>> OutputPort) : IRequest;
