/*
 * Deletes one supplier invoice detail in response to a MediatR request, but only for the employee
 * who requested the parent invoice or for a user whose profile short name is Admin. Handle loads
 * the detail and the logged user, checks permission, deletes the detail and saves through the unit
 * of work. It then publishes a deletion event naming the acting employee.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierInvoiceDetailUseCases.Notifications;
using UseCases.SupplierInvoiceDetailUseCases.Requests;

namespace UseCases.SupplierInvoiceDetailUseCases.RequestHandlers
{
    public class SupplierInvoiceDetailDeleteInteractor:AsyncRequestHandler<SupplierInvoiceDetailDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public SupplierInvoiceDetailDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator= mediator;
        }

        protected override async Task Handle(SupplierInvoiceDetailDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The parent SupplierInvoice is included because the permission check below reads
                // its RequestedByEmployeeId; an unknown id yields null and ends in the not-found
                // exception.
                var detail = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoiceDetail>(p=>p.Id==request.SupplierInvoiceDetailId,new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoiceDetail>(x=>x.SupplierInvoice) );
                if (detail is null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Users whose status is Deleted are treated as not found; Employee and its Profile
                // are loaded for the admin check and the event.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>
                {
                    Include = p=>p.Employee, 
                    ThenIncludes = {
                                     e=> (e as Employee).Profile
                    }
                });
                if (loggedUser is null) 
                { 
                    throw new GeneralException("El usuario autenticado no es válido"); 
                }

                //si no es el solicitante de la orden.. no dejar eliminar
                //...y tampoco es administrador
                if(detail.SupplierInvoice.RequestedByEmployeeId != loggedUser.EmployeeId
                  && loggedUser.Employee.Profile.ShortName!="Admin")
                {
                    throw new GeneralException("No tiene permiso para eliminar el registro");
                }
                _repository.Delete(detail);
                // The event is published after this save, so it is raised only when the save
                // completed without throwing.
                await _unitOfWork.SaveChangesAsync();
                // The event gets the detail object already in memory, plus the full name from the
                // Employee loaded with the user.
                await _mediator.Publish(new SupplierInvoiceDetailDeleteEvent(detail,loggedUser.Employee.FullName),cancellationToken);

            }
            catch(Exception ex)
            {
                // Every exception from the block, including the three GeneralExceptions above, is
                // rethrown as a new GeneralException with the original message as its second
                // argument.
                throw new GeneralException("Error al eliminar el registro",ex.Message);
            }
        }
    }
}
