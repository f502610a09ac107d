/*
 * Creates a user account for an existing employee. It refuses a username already held by a
 * non-deleted user, compared case-insensitively through ToUpper. It also refuses an employee id
 * that is missing or Deleted. It then saves an Active user whose password expires four months from
 * now. After the unit of work commits, it publishes UserCreatedEvent so notification handlers such
 * as the audit logger run. Finally it passes the new user to the output port.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using UseCases.UserUsesCases.Notifications;
using UseCases.UserUsesCases.Requests;
using MediatR;

namespace UseCases.UserUsesCases.RequestHandlers
{
    public class UserCreateInteractor : AsyncRequestHandler<UserCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public UserCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            this._repository = repository;
            this._unitOfWork = unitOfWork;
            this._mediator = mediator;
        }

        protected override async Task Handle(UserCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Deleted users are excluded from the check, so a username left by a deleted user
                // can be taken again.
                User? userExists = await this._repository.SingleOrDefault<User>(p => p.Username.ToUpper() == request.UserData.Username.ToUpper() && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (userExists is not null)
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("Existe un colaborador con la cuenta de usuario especificada");
                }

                BELROREN.Domain.POCOEntities.HumanResources.Employee? employee = await this._repository.SingleOrDefault<BELROREN.Domain.POCOEntities.HumanResources.Employee>(e => e.Id == request.UserData.EmployeeId && e.Status != BELROREN.Domain.Enums.EmployeeStatusEnum.Deleted);

                if (employee is null)
                {
                    throw new BELROREN.Domain.Exceptions.GeneralException("El colaborador especificado no es válido");
                }

                User newUser = new User
                {
                    Employee = employee,
                    Username = request.UserData.Username,
                    Password = request.UserData.Password,
                    PasswordExpiryUtc = DateTime.UtcNow.AddMonths(4),
                    Status = BELROREN.Domain.Enums.GeneralStatusEnum.Active
                };

                // Create only stages the user; nothing is written until SaveChangesAsync runs.
                await this._repository.Create<User>(newUser);
                // Saving comes before publishing, so the event goes out only after the save
                // succeeds.
                await this._unitOfWork.SaveChangesAsync();

                await this._mediator.Publish(new UserCreatedEvent(newUser, request.CreatedByName), cancellationToken);

                request.OutputPort.Handle(newUser);
            }
            catch (Exception ex)
            {
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al crear el usuario", ex.Message);
            }
        }
    }
}
