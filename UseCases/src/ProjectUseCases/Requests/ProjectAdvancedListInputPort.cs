/*
 * Four MediatR requests for project lists that differ only in the filter key: the logged user, a
 * client business, an employee or a supplier. Each sends its projects through OutputPort rather
 * than returning them.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using System.Collections.Generic;
using UseCases._Common.Ports;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectAdvancedListInputPort(int LoggedUserId, IOutputPort<IEnumerable<Project>> OutputPort) : IRequest;

public record ProjectAdvancedListByClientBusinessInputPort(int ClientBusinessId, IOutputPort<IEnumerable<Project>> OutputPort) : IRequest;

public record ProjectAdvancedListByEmployeeInputPort(int EmployeeId, IOutputPort<IEnumerable<Project>> OutputPort) : IRequest;

public record ProjectAdvancedListBySupplierInputPort(int SupplierId, IOutputPort<IEnumerable<Project>> OutputPort) : IRequest;
