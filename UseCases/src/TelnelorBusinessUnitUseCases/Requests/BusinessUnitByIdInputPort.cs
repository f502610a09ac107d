/*
 * MediatR request pairing a business unit id with an output port typed for one
 * TelnelorBusinessUnit.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.TelnelorBusinessUnitUseCases.Requests;

public record BusinessUnitByIdInputPort(int BusinessUnitId, IOutputPort<TelnelorBusinessUnit> OutputPort) :
	IRequest;
