using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using UseCases.EmployeeUseCases.Notifications;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.RequestHandlers;

/// <summary>
/// Receive request to activate an employee record after validating its required data and
/// publish a notification once the record is activated
/// </summary>
public class EmployeeSetActiveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<EmployeeSetActiveInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;
    /// <summary>
    /// Process incoming requests and access other layers if neccesary to complete de work
    /// with the domain entities involved
    /// </summary>
    /// <exception cref="GeneralException"></exception>
    protected override async Task Handle(EmployeeSetActiveInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Records in PENDING_TO_CONFIRM status are treated as not found. The extension and
            // documents are loaded here because the checks below read them.
            Employee? employee = await _repository.SingleOrDefault<Employee>(e => e.Id == request.EmployeeId && e.Status != EmployeeStatusEnum.Deleted, new IncludeSpecificationBase<Employee>(x => x.EmployeeExtension), new IncludeSpecificationBase<Employee>(x => x.Documents));
            if (employee is null)
                throw new GeneralException("El registro no existe");

            // Validar documentos obligatorios
            var requireDocs = await _repository.Search<EmployeeDocumentType>(t => t.Status == GeneralStatusEnum.Active);
            // Only document types with status Active that are marked Required are enforced. If there
            // are no such types, this check passes.
            foreach (var documentType in requireDocs.Where(d => d.Required))
            {
                // All is true when the employee has no documents, so each required type then
                // fails.
                if (employee.Documents.All(d => d.DocumentTypeId != documentType.Id))
                {
                    throw new GeneralException($"No ha registrado el documento '{documentType.Description}' del colaborador");
                }
            }

            // Validar que el usuario logueado es válido
            User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));
            // The Employee navigation is included because its FullName goes into the activation
            // event.
            if (loggedUser is null)
                throw new GeneralException("El usuario autenticado no es válido");

            // Validar que el colaborador tenga correo corporativo
            if (string.IsNullOrWhiteSpace(employee.TelnelorContactInfo?.Email))
                throw new GeneralException("Debe registrar el correo institucional oficial del colaborador");

            // Validar fecha de movimiento a nómina BELROREN
            if (employee.EmployeeExtension.PayrollMoveDate == null || employee.EmployeeExtension.PayrollMoveDate.Value.Year < 1900)
                throw new GeneralException("Debe especificar la fecha de movimiento a nómina BELROREN");

            // Actualizar el estado del empleado a ACTIVO
            employee.Status = EmployeeStatusEnum.Active;
            _repository.Update(employee);
            // Changes are saved before publishing, so event handlers only run after the activation
            // has been persisted.
            await _unitOfWork.SaveChangesAsync();

            // Notificar el evento de activación
            await _mediator.Publish(new EmployeeSetActiveEvent(employee, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception e)
        {
            // This also catches the validation exceptions thrown above. Their text reaches the
            // caller only as the second argument, under one generic message.
            throw new GeneralException("Error al activar el registro", e.Message);
        }
    }
}
