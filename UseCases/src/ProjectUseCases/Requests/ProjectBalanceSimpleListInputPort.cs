/*
 * MediatR request whose project list is delivered through OutputPort, since IRequest returns
 * nothing.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;
namespace UseCases.ProjectUseCases.Requests;

public record ProjectBalanceSimpleListInputPort(int SupplierId, bool IsPm, IOutputPort<IEnumerable<Project>> OutputPort) : IRequest;
