/*
 * Applies an edit to an existing, non-deleted business unit field by field. The description,
 * leader and administrative employee are each compared with the stored value and, when they
 * differ, are validated and copied onto the loaded entity. A local flag records whether anything
 * changed, and only then is the unit updated, saved and announced with a BusinessUnitUpdateEvent
 * carrying the logged-in user's employee name. An edit with no differences writes nothing and
 * raises no event, and the output port is never called.
 */
using System;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.TelnelorBusinessUnitUseCases.Notifications;
using UseCases.TelnelorBusinessUnitUseCases.Requests;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;

namespace UseCases.TelnelorBusinessUnitUseCases.RequestHandlers
{
    public class BusinessUnitUpdateInteractor : AsyncRequestHandler<BusinessUnitUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;


        public BusinessUnitUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(BusinessUnitUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Any of the three change branches below can set this flag, and it decides whether
                // the save and the event happen.
                bool changed = false;

                TelnelorBusinessUnit? businessUnit = await _repository.SingleOrDefault<TelnelorBusinessUnit>(t => t.Id == request.BusinessUnit.Id && t.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<TelnelorBusinessUnit>
                    {
                        Include = p => p.EmployeeAdmin
                    },
                    new IncludeSpecificationBase<TelnelorBusinessUnit>
                    {
                        Include = p => p.Leader
                    });
                if (businessUnit is null)
                    throw new GeneralException("El registro no existe");

                User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = x => x.Employee
                    }
                );

                if (loggedUser is null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // Both sides are lowered and trimmed before comparing. A rename that only changes
                // letter case or surrounding spaces, such as 'ventas' to 'Ventas', is therefore
                // treated as no change and is not stored.
                if (request.BusinessUnit.Description.ToLower().Trim() != businessUnit.Description.ToLower().Trim())
                {
                    // Duplicates are searched the same way as on creation, ignoring case, spaces
                    // and deleted units. The unit being edited is excluded by its id.
                    if ((await _repository.Search<TelnelorBusinessUnit>(p => p.Description.ToLower().Trim() == request.BusinessUnit.Description.ToLower().Trim() && p.Status != GeneralStatusEnum.Deleted)).Any(p => p.Id != businessUnit.Id))
                        throw new GeneralException("Existe una unidad de negocio con el nombre especificado");

                    businessUnit.Description = request.BusinessUnit.Description.Trim();
                    changed = true;
                }


                // This branch runs only when the leader id differs, so the check that no other
                // non-deleted unit has this leader cannot match the unit itself.
                if (request.BusinessUnit.LeaderId != businessUnit.LeaderId)
                {
                    if ((await _repository.Search<TelnelorBusinessUnit>(p => p.LeaderId == request.BusinessUnit.LeaderId && p.Status != GeneralStatusEnum.Deleted)).Any())
                        throw new GeneralException("Existe una unidad de negocio para el líder asignado");

                    Employee? leader = await _repository.SingleOrDefault<Employee>(e => e.Id == request.BusinessUnit.LeaderId && e.Status != EmployeeStatusEnum.Deleted);
                    if (leader is null)
                        throw new GeneralException("El líder asignado no es válido");

                    // Only the Leader navigation is assigned to the loaded employee; LeaderId is
                    // not set directly here.
                    businessUnit.Leader = leader;
                    changed = true;
                }

                // Unlike the leader, an administrative employee may serve several units, so only
                // existence and non-deleted status are checked.
                if (request.BusinessUnit.EmployeeAdminId != businessUnit.EmployeeAdminId)
                {
                    Employee? opAdmin = await _repository.SingleOrDefault<Employee>(e => e.Id == request.BusinessUnit.EmployeeAdminId && e.Status != EmployeeStatusEnum.Deleted);
                    if (opAdmin is null)
                        throw new GeneralException("El administrativo asignado no es válido");

                    businessUnit.EmployeeAdmin = opAdmin;
                    changed = true;
                }



                // For example, a request with the same description, leader and admin leaves
                // changed false, so the method returns without saving or publishing.
                if (changed)
                {
                    _repository.Update(businessUnit);
                    await _unitOfWork.SaveChangesAsync();

                    await _mediator.Publish(new BusinessUnitUpdateEvent(businessUnit, loggedUser.Employee.FullName), cancellationToken);
                }
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al actualizar la unidad de negocio", ex.Message);
            }
        }
    }
}
