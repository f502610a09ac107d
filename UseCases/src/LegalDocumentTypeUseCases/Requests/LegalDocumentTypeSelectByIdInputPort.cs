/*
 * A MediatR request that returns nothing and carries an Id together with the output port for one
 * LegalDocumentType.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.LegalDocumentTypeUseCases.Requests;

public record LegalDocumentTypeSelectByIdInputPort(int Id, IOutputPort<LegalDocumentType> OutputPort) : IRequest;
