/*
 * MediatR request with no response type, so any result can only travel back through the carried
 * output port, which takes Issue sequences.
 */
using System.Collections.Generic;
using MediatR;
using BELROREN.Domain.POCOEntities;
using UseCases._Common.Ports;

namespace UseCases.ProjectIssueUseCases.Requests;

public record ProjectIssueAdvancedListInputPort (int ProjectId, IOutputPort<IEnumerable<Issue>> OutputPort) : IRequest;
