/*
 * Applies an edit to an existing client business. It loads the business and the logged user, then
 * rejects a name or RFC already used by another business that is not Inactive. It resolves any
 * type, industry and country that were sent against catalog rows that are not Deleted. Finally it
 * writes the trimmed values, saves through the unit of work and publishes an update event. Any
 * failure, including its own checks, is rethrown as a GeneralException with this handler's
 * message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientBusinessUseCases.Notifications;
using UseCases.ClientBusinessUseCases.Requests;

namespace UseCases.ClientBusinessUseCases.RequestHandlers;

/// <summary>
/// Updates the name, RFC, address, description, type and industry of a client business, with the
/// same checks as its creation; the status is left as it is.
/// </summary>
public class ClientBusUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<ClientBusUpdateInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;

    protected override async Task Handle(ClientBusUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var data = request.ClientBusiness;
            var clientBusiness = await _repository.SingleOrDefault<ClientBusiness>(cb => cb.Id == data.Id);
            if (clientBusiness is null)
            {
                throw new GeneralException("El registro no existe");
            }

            // The user must not be Deleted, and Employee is included because its FullName becomes
            // the event's author.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee));
            if (loggedUser is null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            // Same duplicate rule as on creation, leaving this business itself out.
            if (await _repository.Any<ClientBusiness>(p => p.Id != data.Id
                    && (p.CommercialName.Trim().ToLower() == data.Name.Trim().ToLower() || p.RFC.ToLower() == data.RFC.Trim().ToLower())
                    && p.EntityStatus != ClientStatusEnum.Inactive))
            {
                throw new GeneralException("Existe un registro previo con el nombre o RFC proporcionado.");
            }

            // A type or industry id of 0 means the caller sent no value, so the stored one stays.
            if (data.ClientTypeId != 0)
            {
                // A type marked Deleted counts as missing, so sending its id fails the whole
                // update.
                ClientType? clientType = await _repository.SingleOrDefault<ClientType>(t => t.Id == data.ClientTypeId && t.Status != GeneralStatusEnum.Deleted);
                if (clientType is null)
                {
                    throw new GeneralException("El tipo de cliente no es válido");
                }
                clientBusiness.ClientType = clientType;
            }

            if (data.ClientIndustryId != 0)
            {
                ClientIndustry? clientIndustry = await _repository.SingleOrDefault<ClientIndustry>(t => t.Id == data.ClientIndustryId && t.Status != GeneralStatusEnum.Deleted);
                if (clientIndustry is null)
                {
                    throw new GeneralException("El giro del cliente no es válido");
                }
                clientBusiness.ClientIndustry = clientIndustry;
            }

            // The address is optional on update; when sent, it replaces the stored one whole.
            if (data.Address is not null)
            {
                // A null CountryId is looked up as 0, and a Deleted country is rejected like a
                // missing one.
                Country? country = await _repository.SingleOrDefault<Country>(t => t.Id == (data.Address.CountryId ?? 0) && t.Status != GeneralStatusEnum.Deleted);
                if (country is null)
                {
                    throw new GeneralException("El país de la dirección de la razón social no es válido");
                }
                // Street, Ext, City, State and ZipCode are trimmed directly and so must be
                // present; Int and District may be null and stay null.
                clientBusiness.Address = new Address()
                {
                    Street = data.Address.Street.Trim(),
                    Ext = data.Address.Ext.Trim(),
                    Int = data.Address.Int?.Trim(),
                    District = data.Address.District?.Trim(),
                    City = data.Address.City.Trim(),
                    State = data.Address.State.Trim(),
                    ZipCode = data.Address.ZipCode.Trim(),
                    Country = country,
                };
            }

            // Name and RFC are stored trimmed, while Description is stored exactly as sent.
            clientBusiness.CommercialName = data.Name.Trim();
            clientBusiness.RFC = data.RFC.Trim();
            clientBusiness.Description = data.Description;

            _repository.Update(clientBusiness);
            // The event is published only after the save returns, so a failed save publishes
            // nothing.
            await _unitOfWork.SaveChangesAsync();
            await _mediator.Publish(new ClientBusinessUpdateEvent(clientBusiness, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al actualizar la razón social del cliente", ex.Message);
        }
    }
}
