/*
 * Requests the real estate type catalog, which is handed back as a list through OutputPort.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.RealEstateTypeUseCases.Requests;

public record RealEstateTypeSimpleListInputPort(IOutputPort<IEnumerable<RealEstateType>> OutputPort) : IRequest;
