/*
 * Registers a new business record for an existing client after a chain of checks, each of which
 * aborts with a GeneralException: the acting user, a duplicate name or RFC, the address country,
 * the client, and the client type and industry. The type and industry get default ids when they
 * arrive as zero. The record is built from trimmed input, saved through the unit of work and
 * announced with a notification before it reaches the output port. Any failure, including the
 * validation errors thrown inside the try, is wrapped again with the original and inner messages.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientBusinessUseCases.Notifications;
using UseCases.ClientBusinessUseCases.Requests;
using BELROREN.Domain.POCOEntities;

namespace UseCases.ClientBusinessUseCases.RequestHandlers
{
    public class ClientBusCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<ClientBusCreateInputPort>
    {
        private readonly ITelnelorRepository _repository = repository;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;
        private readonly IMediator _mediator = mediator;

        protected async override Task Handle(ClientBusCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The user is loaded with its Employee because the published event needs the
                // employee's full name, and deleted users count as missing.
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));
                if (loggedUser == null)
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El usuario registrado no existe");
                }

                // The duplicate check runs across all clients, not only this one. Name matching
                // ignores case and surrounding spaces. RFC matching ignores case and trims only the
                // incoming value, so a stored RFC with padding will not match here.
                var clientBusinesses = await _repository.Search<ClientBusiness>(p => (p.CommercialName.Trim().ToLower() == request.ClientBusData.Name.Trim().ToLower() 
                                || p.RFC.ToLower() == request.ClientBusData.RFC.Trim().ToLower()) 
                                && p.EntityStatus != BELROREN.Domain.Enums.ClientStatusEnum.Inactive);
                if (clientBusinesses.Any())
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("Existe un registro previo con el nombre o RFC proporcionado.");
                }

                // A null CountryId becomes 0 in the query, so the request fails here unless a
                // country with Id 0 exists.
                Country? country = await _repository.SingleOrDefault<Country>(t => t.Id == (request.ClientBusData.Address.CountryId ?? 0) && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                if (country == null)
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El país de la dirección de la razón social no es válido");
                }

                BELROREN.Domain.POCOEntities.Client.Client? client = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Client.Client>(t => t.Id == request.ClientBusData.ClientId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                if (client == null)
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El cliente no es válido");
                }

                // A zero type id is replaced by 1 before validation. The default is written back
                // into the request object, so the caller's data changes as well.
                if (request.ClientBusData.ClientTypeId == 0) // usuario no envía dato
                {
                    request.ClientBusData.ClientTypeId = 1;
                }
                ClientType? clientType = await _repository.SingleOrDefault<ClientType>(t => t.Id == request.ClientBusData.ClientTypeId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                if (clientType == null)
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El tipo de cliente no es válido");
                }

                // The industry follows the same rule with 21 as the fallback id. The default must
                // still exist and not be deleted, or the check below fails.
                if (request.ClientBusData.ClientIndustryId == 0) // usuario no envía dato
                {
                    request.ClientBusData.ClientIndustryId = 21;
                }

                ClientIndustry? clientIndustry = await _repository.SingleOrDefault<ClientIndustry>(t => t.Id == request.ClientBusData.ClientIndustryId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                if (clientIndustry == null)
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El giro del cliente no es válido");
                }


                // Street, Ext, City, State and ZipCode are trimmed without null checks, so they
                // must be present, while Int and District may be null. Description is stored as
                // sent. New records start as Pending, which the approval handler later changes to
                // Active.
                ClientBusiness clientBusiness = new()
                {
                    CommercialName = request.ClientBusData.Name.Trim(),
                    RFC = request.ClientBusData.RFC.Trim(),
                    ClientType = clientType,
                    ClientIndustry = clientIndustry,
                    Address = new Address()
                    {
                        Street = request.ClientBusData.Address.Street.Trim(),
                        Ext = request.ClientBusData.Address.Ext.Trim(),
                        Int = request.ClientBusData.Address.Int?.Trim(),
                        District = request.ClientBusData.Address.District?.Trim(),
                        City = request.ClientBusData.Address.City.Trim(),
                        State = request.ClientBusData.Address.State.Trim(),
                        ZipCode = request.ClientBusData.Address.ZipCode.Trim(),
                        Country = country,

                    },
                    Client = client,
                    EntityStatus = BELROREN.Domain.Enums.ClientStatusEnum.Pending,
                    Description = request.ClientBusData.Description
                };

                // Create only stages the entity and nothing is stored until SaveChangesAsync, so
                // the notification is published only after the save succeeds.
                await _repository.Create(clientBusiness);
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ClientBusCreateEvent(clientBusiness, loggedUser.Employee.FullName), cancellationToken);
                
                request.OutputPort.Handle(clientBusiness);
            }
            catch (Exception ex)
            {
                // The GeneralExceptions thrown above are wrapped here too, so their messages reach
                // the caller as the detail text under this general message.
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al registrar la razón social del cliente.", ex.Message + ". " + (ex.InnerException?.Message ?? string.Empty));
            }
        }
    }
}
