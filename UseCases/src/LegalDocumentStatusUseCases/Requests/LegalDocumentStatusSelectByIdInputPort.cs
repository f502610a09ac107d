/*
 * A MediatR request that returns nothing and carries an Id together with the output port for one
 * LegalDocumentStatus.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.LegalDocumentStatusUseCases.Requests;

public record LegalDocumentStatusSelectByIdInputPort(int Id, IOutputPort<LegalDocumentStatus> OutputPort) : IRequest;
