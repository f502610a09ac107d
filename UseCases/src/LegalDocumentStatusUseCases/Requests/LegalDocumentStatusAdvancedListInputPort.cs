/*
 * A MediatR request that returns nothing and carries the output port for a list of
 * LegalDocumentStatus values.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.LegalDocumentStatusUseCases.Requests;

public record LegalDocumentStatusAdvancedListInputPort(IOutputPort<IEnumerable<LegalDocumentStatus>> OutputPort) : IRequest;
