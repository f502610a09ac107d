using MediatR;
using System.Collections.Generic;
using UseCases._Common.Ports;
using UseCases.ClientDocumentTypeUseCases.Interfaces;
using UseCasesDTOs.ClientDocumentType;
using Domain.Services.DomainServices;
using BELROREN.Domain.POCOEntities.BussinessEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs._Common;
using UseCasesDTOs._Constantes;

namespace UseCases.ClientDocumentTypeUseCases.Requests;

/*Request o command*/
public record ClientDocumentTypeSimpleListInputPort(IOutputPort<IEnumerable<ClientDocumentType>> OutputPort) : IRequest;
