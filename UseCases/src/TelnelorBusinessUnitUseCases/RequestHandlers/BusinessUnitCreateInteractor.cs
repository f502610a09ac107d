/*
 * Creates a business unit after checking the request against stored data. The description must be
 * unused, the leader must not already lead a unit, and the leader, the administrative employee and
 * the logged-in user must all exist and not be deleted. Only when every check passes is the unit
 * created with Active status, saved through the unit of work, announced with a
 * BusinessUnitCreateEvent and handed to the output port. Each failed check throws a
 * GeneralException, which the catch rewraps.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.TelnelorBusinessUnitUseCases.Notifications;
using UseCases.TelnelorBusinessUnitUseCases.Requests;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;

namespace UseCases.TelnelorBusinessUnitUseCases.RequestHandlers
{
    public class BusinessUnitCreateInteractor : AsyncRequestHandler<BusinessUnitCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public BusinessUnitCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(BusinessUnitCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Duplicate names are matched ignoring case and surrounding spaces, so ' Ventas '
                // collides with an existing 'ventas'. Deleted units do not count.
                if ((await _repository.Search<TelnelorBusinessUnit>(p => p.Description.ToLower().Trim() == request.BusinessUnit.Description.ToLower().Trim() && p.Status != GeneralStatusEnum.Deleted)).Any())
                    throw new GeneralException("Existe una unidad de negocio con el nombre especificado");

                // A leader may head only one unit, so any non-deleted unit already led by this
                // LeaderId blocks creation.
                if ((await _repository.Search<TelnelorBusinessUnit>(p => p.LeaderId == request.BusinessUnit.LeaderId && p.Status != GeneralStatusEnum.Deleted)).Any())
                    throw new GeneralException("Existe una unidad de negocio para el líder asignado");

                Employee? leader = await _repository.SingleOrDefault<Employee>(e => e.Id == request.BusinessUnit.LeaderId && e.Status != EmployeeStatusEnum.Deleted);

                if (leader is null)
                    throw new GeneralException("El líder asignado no es válido");

                Employee? opAdmin = await _repository.SingleOrDefault<Employee>(e => e.Id == request.BusinessUnit.EmployeeAdminId && e.Status != EmployeeStatusEnum.Deleted);

                if (opAdmin is null)
                    throw new GeneralException("El administrativo asignado no es válido");

                // The Employee navigation is included because its FullName is put on the published
                // event.
                BELROREN.Domain.POCOEntities.User? loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = x => x.Employee
                    }
                );

                if (loggedUser is null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The Leader and EmployeeAdmin navigations are set to the loaded employees instead
                // of assigning the id properties. The stored Description is trimmed but keeps its
                // case.
                var businessUnit = new TelnelorBusinessUnit
                {
                    Description = request.BusinessUnit.Description.Trim(),
                    EmployeeAdmin = opAdmin,
                    Leader = leader,
                    Status = GeneralStatusEnum.Active
                };

                await _repository.Create(businessUnit);
                // Saving comes before publishing, so event handlers run only for a unit whose save
                // succeeded. If SaveChangesAsync throws, no event is sent.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new BusinessUnitCreateEvent(businessUnit, loggedUser.Employee.FullName), cancellationToken);

                request.OutputPort.Handle(businessUnit);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al registrar una nueva unidad de negocio", ex.Message);
            }
        }
    }
}
