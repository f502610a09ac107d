/*
 * MediatR request for the logged user's operational report, whose projects arrive through
 * OutputPort because IRequest carries no return value.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using System.Collections.Generic;
using UseCases._Common.Ports;

namespace UseCases.ProjectUseCases.Requests;

public record OperationalReportInputPort(int LoggedUserId, IOutputPort<IEnumerable<Project>> OutputPort) : IRequest;
