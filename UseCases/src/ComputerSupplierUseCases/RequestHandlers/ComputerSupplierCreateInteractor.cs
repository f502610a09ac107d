/*
 * Creates a computer supplier from the request. It first confirms that the logged-in user exists
 * and is not Deleted. It then stores a new Active supplier with a trimmed description and commits
 * through the unit of work. Only after the commit does it publish a creation event naming the
 * employee behind that user. Any failure along the way, including the invalid-user check, surfaces
 * as one GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ComputerSupplierUseCases.Notifications;
using UseCases.ComputerSupplierUseCases.Requests;

namespace UseCases.ComputerSupplierUseCases.RequestHandlers;

public class ComputerSupplierCreateInteractor : AsyncRequestHandler<ComputerSupplierCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ComputerSupplierCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    
    protected override async Task Handle(ComputerSupplierCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Employee is requested together with the user because the event below needs the
            // employee's full name.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(u => u.Employee));
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }
        
            ComputerSupplier computerSupplier = new ComputerSupplier
            {
                Description = request.ComputerSupplier.Description.Trim(),
                Status = BELROREN.Domain.Enums.GeneralStatusEnum.Active
            };
            
            // Create only stages the entity, and nothing is persisted until SaveChangesAsync.
            // Publishing comes after the save, so an event is raised only for a supplier that was
            // written.
            await _repository.Create(computerSupplier);
            await _unitOfWork.SaveChangesAsync();
            
            var notification = new ComputerSupplierCreateEvent(computerSupplier,loggedUser.Employee!.FullName!);
            await _mediator.Publish(notification, cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al crear un nuevo registro", ex.Message);
        }
    }
}
