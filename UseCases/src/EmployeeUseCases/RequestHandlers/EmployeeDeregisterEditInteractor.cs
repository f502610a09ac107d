/*
 * Edits the deregistration record of an employee who has already been deregistered. Handle loads
 * the employee with its DeregisteredEmployee and EmployeeExtension, then verifies the acting user.
 * It walks each field of the request: the catalog type, three returned-item flags and the benefits
 * flag are validated only when they differ from what is stored. Dates, comments and the rehirable
 * flag are overwritten every time. The edited employee is saved through the unit of work, and an
 * EmployeeDeregisterEditEvent with the acting user's full name is published after the commit.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeUseCases.Notifications;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.RequestHandlers
{
    public class EmployeeDeregisterEditInteractor : AsyncRequestHandler<EmployeeDeregisterEditInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public EmployeeDeregisterEditInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(EmployeeDeregisterEditInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Both includes are required: later checks dereference EmployeeExtension, and
                // every edit goes through DeregisteredEmployee.
                var employee = await _repository.SingleOrDefault<Employee>(x => x.Id == request.Info.EmployeeId && x.Status != EmployeeStatusEnum.Deleted,
                    new IncludeSpecificationBase<Employee>(x => x.DeregisteredEmployee!),
                        new IncludeSpecificationBase<Employee>(x => x.EmployeeExtension!));

                if (employee == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // An employee without a deregistration record cannot be edited here; such records
                // are created by EmployeeDeregisterInteractor.
                if (employee.DeregisteredEmployee == null)
                {
                    throw new GeneralException("El colaborador no tiene registro de baja");
                }

                var loggedUser = await _repository.SingleOrDefault<User>(x => x.Id == request.LoggedUserId && x.Status != GeneralStatusEnum.Inactive,
                    new IncludeSpecificationBase<User>(x => x.Employee!));

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // The catalog type is looked up only when the id changes. An inactive or unknown
                // type is rejected, and the navigation property is assigned rather than the id.
                if (employee.DeregisteredEmployee!.DeregisterTypeId != request.Info.DeregisterTypeId)
                {
                    var deregisterType = await _repository.SingleOrDefault<DeregisterType>(t => t.Id == request.Info.DeregisterTypeId && t.Status != GeneralStatusEnum.Inactive);
                    if (deregisterType == null)
                    {
                        throw new GeneralException("El tipo de baja no es válido");
                    }
                    employee.DeregisteredEmployee.DeregisterType = deregisterType;
                }

                // When the item was assigned to the employee (anything other than NoAssigned), the
                // new value may not be null. For example, a computer on record with
                // ComputerReturned sent as null fails, while with NoAssigned a null is accepted.
                // Unchanged values skip the check entirely.
                if (employee.DeregisteredEmployee!.ComputerReturned != request.Info.ComputerReturned)
                {
                    if (employee.EmployeeExtension!.ResponsiveComputer != ResponsiveLetterEnum.NoAssigned && request.Info.ComputerReturned == null)
                    {
                        throw new GeneralException("Debe especificar si la computadora ha sido devuelta");
                    }
                    employee.DeregisteredEmployee.ComputerReturned = request.Info.ComputerReturned;
                }

                // Same rule as the computer flag, applied to the cell line.
                if (employee.DeregisteredEmployee!.CelReturned != request.Info.CelReturned)
                {
                    if (employee.EmployeeExtension!.ResponsiveCel != ResponsiveLetterEnum.NoAssigned && request.Info.CelReturned == null)
                    {
                        throw new GeneralException("Debe especificar si la línea celular ha sido devuelta");
                    }
                    employee.DeregisteredEmployee.CelReturned = request.Info.CelReturned;
                }

                if (employee.DeregisteredEmployee!.PersonalProtectionKitReturned != request.Info.PersonalProtectionKitReturned)
                {
                    if (employee.EmployeeExtension!.ResponsiveProtectionKit != ResponsiveLetterEnum.NoAssigned && request.Info.PersonalProtectionKitReturned == null)
                    {
                        throw new GeneralException("Debe especificar si el equipo de protección personal ha sido devuelto");
                    }
                    employee.DeregisteredEmployee.PersonalProtectionKitReturned = request.Info.PersonalProtectionKitReturned;
                }

                // A BenefitId of null or 0 means no benefit, so null is allowed; any other id
                // requires an explicit true or false.
                if (employee.DeregisteredEmployee!.DeregisteredFromBenefits != request.Info.DeregisteredFromBenefits)
                {
                    if (employee.EmployeeExtension!.BenefitId != null && employee.EmployeeExtension!.BenefitId != 0)
                    {
                        if (request.Info.DeregisteredFromBenefits == null)
                        {
                            throw new GeneralException("Debe especificar si se ha dado de baja de los beneficios si aplica");
                        }
                    }

                    employee.DeregisteredEmployee.DeregisteredFromBenefits = request.Info.DeregisteredFromBenefits;
                }

                // These fields are replaced unconditionally. The time of day is dropped from both
                // dates, and comments are trimmed, with null kept as null.
                employee.DeregisteredEmployee!.DeregisterDate = request.Info.DeregisterDate.Date;
                employee.DeregisteredEmployee!.PaymentDate = request.Info.PaymentDate.Date;
                employee.DeregisteredEmployee!.Comments = request.Info.Comments?.Trim();
                employee.DeregisteredEmployee!.Rehirable = request.Info.Rehirable;

                // Update is called on the parent employee, whose loaded DeregisteredEmployee
                // carries the edits.
                _repository.Update<Employee>(employee);
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new EmployeeDeregisterEditEvent(employee.DeregisteredEmployee, loggedUser.Employee!.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Unlike the delete and deregister handlers, this one passes on the whole
                // exception rather than only its message.
                throw new GeneralException("Error al guardar el registro", ex);
            }
        }
    }
}
