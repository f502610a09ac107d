/*
 * Request for one issue by id, with the result handed to the output port.
 */
using MediatR;
using BELROREN.Domain.POCOEntities;
using UseCases._Common.Ports;

namespace UseCases.ProjectIssueUseCases.Requests;

public record ProjectIssueByIdInputPort(int Id, IOutputPort<Issue> OutputPort) : IRequest;
