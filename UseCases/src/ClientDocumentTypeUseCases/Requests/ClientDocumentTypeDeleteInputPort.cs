using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientDocumentType;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs._Common;

namespace UseCases.ClientDocumentTypeUseCases.Requests;

/*Request o command*/
public record ClientDocumentTypeDeleteInputPort (int ClientDocumentTypeId, int LoggedUserId) : IRequest;
