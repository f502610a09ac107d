/*
 * Records a computer-supply log entry for an employee, stamped with the local time and the full
 * name of the logged-in user's employee. The handler loads the user, builds the entity, adds it
 * through the repository, and then saves through the unit of work.
 */
using BELROREN.Domain;
namespace UseCases.EmployeeComputerSupplyLogUseCases.RequestHandlers;
using UseCases.EmployeeComputerSupplyLogUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;

internal class EmployeeComputerSupplyLogCreateInteractor : AsyncRequestHandler<EmployeeComputerSupplyLogCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    public EmployeeComputerSupplyLogCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
    }

    protected override async Task Handle(EmployeeComputerSupplyLogCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Soft-deleted users count as missing, and the include loads Employee so its FullName
            // can be read below.
            User? user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee!));

            if (user == null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            // If the user has no employee, the null-forgiving access throws here, and the catch
            // wraps that error.
            var entity = new EmployeeComputerSupplyLog
            {
                EmployeeId = request.EmployeeId,
                ComputerSupply = request.ComputerSupplier,
                DateTime = DateTime.Now,
                RegisteredBy = user.Employee!.FullName
            };

            await _repository.Create(entity);
            await _unitOfWork.SaveChangesAsync();
        }
        catch (Exception exception)
        {
            // Every failure, including the missing-user exception above, is rewrapped with this
            // generic message, and only the inner message is passed along.
            throw new GeneralException("Error al crear el registro en el histórico de proveedor de PC/Laptop del colaborador", exception.Message);
        }
    }
}
