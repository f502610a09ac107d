/*
 * MediatR request without parameters or response; handlers receive only an output port that takes
 * ProjectScope sequences.
 */
using System.Collections.Generic;
using MediatR;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;

namespace UseCases.ProjectScopeUseCases.Requests;

public record ProjectScopeListInputPort (IOutputPort<IEnumerable<ProjectScope>> OutputPort) : IRequest;
