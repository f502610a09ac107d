/*
 * List request with no filters: its only member is the port that receives the ProjectDelivery
 * catalog entries.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectDeliveryUseCases.Requests;

public record ProjectDeliverySimpleListInputPort(IOutputPort<IEnumerable<ProjectDelivery>> OutputPort) : IRequest;
