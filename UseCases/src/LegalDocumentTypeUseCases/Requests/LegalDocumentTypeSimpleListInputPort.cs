/*
 * Has the same shape as the advanced type list request and carries only an output port for
 * LegalDocumentType lists.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.LegalDocumentTypeUseCases.Requests;

public record LegalDocumentTypeSimpleListInputPort(IOutputPort<IEnumerable<LegalDocumentType>> OutputPort) : IRequest;
