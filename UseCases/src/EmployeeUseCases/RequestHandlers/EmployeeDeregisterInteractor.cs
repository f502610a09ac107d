/*
 * Deregisters an employee. Handle loads the employee with its extension and user account, then
 * checks the acting user and the chosen catalog deregister type. It requires a returned or
 * not-returned answer for each company item the extension shows as assigned, and for benefits when
 * one is set. It then cuts the employee off from its user account, sets the status to Deregistered
 * and creates a DeregisteredEmployee record from the request. After the commit it publishes
 * EmployeeDeregisterEvent with the acting user's full name.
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
    public class EmployeeDeregisterInteractor : AsyncRequestHandler<EmployeeDeregisterInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public EmployeeDeregisterInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(EmployeeDeregisterInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Only soft-deleted employees are excluded. EmployeeExtension is dereferenced by
                // the checks below, and UserAccount is loaded so that it can be cleared.
                var employee = await _repository.SingleOrDefault<Employee>(e => e.Id == request.Info.EmployeeId && e.Status != EmployeeStatusEnum.Deleted,
                    new IncludeSpecificationBase<Employee>(x => x.EmployeeExtension!), new IncludeSpecificationBase<Employee>(x => x.UserAccount!));

                if (employee == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                var loggedUser = await _repository.SingleOrDefault<User>(x => x.Id == request.LoggedUserId && x.Status != GeneralStatusEnum.Inactive,
                    new IncludeSpecificationBase<User>(x => x.Employee!));

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Inactive types are treated as unknown, so a retired catalog entry cannot be
                // chosen.
                var deregisterType = await _repository.SingleOrDefault<DeregisterType>(t => t.Id == request.Info.DeregisterTypeId && t.Status != GeneralStatusEnum.Inactive);

                if (deregisterType == null)
                {
                    throw new GeneralException("El tipo de baja no es válido");
                }

                // Each item with a responsive letter other than NoAssigned needs a non-null flag;
                // items never assigned may leave it null.
                if (employee.EmployeeExtension!.ResponsiveComputer != ResponsiveLetterEnum.NoAssigned && request.Info.ComputerReturned == null)
                {
                    throw new GeneralException("Debe especificar si la computadora ha sido devuelta");
                }

                if (employee.EmployeeExtension!.ResponsiveCel != ResponsiveLetterEnum.NoAssigned && request.Info.CelReturned == null)
                {
                    throw new GeneralException("Debe especificar si la línea celular ha sido devuelta");
                }

                if (employee.EmployeeExtension!.ResponsiveProtectionKit != ResponsiveLetterEnum.NoAssigned && request.Info.PersonalProtectionKitReturned == null)
                {
                    throw new GeneralException("Debe especificar si el equipo de protección personal ha sido devuelto");
                }

                // A BenefitId of null or 0 counts as no benefit, so only employees with a real
                // benefit must answer.
                if (employee.EmployeeExtension!.BenefitId != null && employee.EmployeeExtension!.BenefitId != 0)
                {
                    if (request.Info.DeregisteredFromBenefits == null)
                    {
                        throw new GeneralException("Debe especificar si se ha dado de baja de los beneficios si aplica");
                    }
                }

                // The account flag and the navigation are both cleared, so the deregistered
                // employee no longer has a linked user account.
                employee.HasUserAccount = false;

                if (employee.UserAccount != null)
                {
                    employee.UserAccount = null;
                }

                employee.Status = EmployeeStatusEnum.Deregistered;

                // The new record references the employee, so the status and account changes above
                // are expected to be saved together with it in the single SaveChangesAsync call.
                // Dates keep only the day, and comments are trimmed.
                var deregisteredEmployee = new DeregisteredEmployee
                {
                    Employee = employee,
                    ComputerReturned = request.Info.ComputerReturned,
                    CelReturned = request.Info.CelReturned,
                    PersonalProtectionKitReturned = request.Info.PersonalProtectionKitReturned,
                    DeregisteredFromBenefits = request.Info.DeregisteredFromBenefits,
                    DeregisterType = deregisterType,
                    DeregisterDate = request.Info.DeregisterDate.Date,
                    PaymentDate = request.Info.PaymentDate.Date,
                    Comments = request.Info.Comments?.Trim(),
                    Rehirable = request.Info.Rehirable
                };

                await _repository.Create<DeregisteredEmployee>(deregisteredEmployee);
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new EmployeeDeregisterEvent(deregisteredEmployee, loggedUser.Employee!.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // All failures, including the validation messages above, are rethrown as one
                // general error with the inner message.
                throw new GeneralException("Error al dar de baja el colaborador", ex.Message);
            }
        }
    }
}
