/*
 * MediatR request with a TelnelorUnit id and an output port for one TelnelorUnit.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.TelnelorUnitUseCases.Requests;

public record TelnelorUnitByIdInputPort(int TelnelorUnitId, IOutputPort<TelnelorUnit> OutputPort) : IRequest;
