/*
 * Request for one client industry by id, delivered through the output port.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientIndustryUseCases.Requests;

public record ClientIndustryByIdInputPort(int Id, IOutputPort<ClientIndustry> OutputPort) : IRequest;
