/*
 * Approves a recognizance through a MediatR request handler. The handler loads the logged-in user
 * with their primary and extra employee profiles, checks that one of them grants approval rights,
 * then loads the recognizance and requires it to be in Requested status. It changes the status,
 * commits through the unit of work, and only then publishes an approval event carrying the record
 * and the approver's full name.
 */
using MediatR;
using BELROREN.Domain.Interfaces;
using UseCases.RecognizanceUseCases.Requests;
using BELROREN.Domain.Exceptions;
using UseCases.RecognizanceUseCases.Notifications;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace UseCases.RecognizanceUseCases.RequestHandlers
{
    /// <summary>
    /// Sets a Requested recognizance to Approved for an active Admin or financial controller.
    /// </summary>
    public class RecognizanceSetApprovedInteractor : AsyncRequestHandler<RecognizanceSetApprovedInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public RecognizanceSetApprovedInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Every check throws before the status changes, so a rejected request leaves the record
        /// untouched.
        /// </summary>
        protected override async Task Handle(RecognizanceSetApprovedInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                //Validaciones genericas
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id.Equals(request.LoggedUserId) && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } }, new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } });

                // The query treats a Deleted user the same as a missing one. Its two includes load
                // Employee.Profile and Employee.ExtraProfiles.Profile, which the role list below
                // reads.
                if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

                // Holds the primary profile first, then each extra profile. For example, a primary
                // "Sales" with an extra "Admin" gives ["Sales", "Admin"], which passes the check.
                var userRoles = new List<string>
                {
                    loggedUser.Employee.Profile.ShortName
                };
                userRoles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // The request is rejected only when no entry equals either allowed short name.
                if (userRoles.All(r => r != "Admin" && r != "NORVATEC_Financial_Controller")) throw new GeneralException("No tiene permisos para la acción solicitada");

                Recognizance? recognizance = await _repository.SingleOrDefault<Recognizance>(p => p.Id.Equals(request.RecognizanceId), new IncludeSpecificationBase<Recognizance>(x => x.Project));
                if (recognizance == null) throw new GeneralException("El registro no es existe");

                //Validaciones particulares
                if (recognizance.Status != RecognizanceStatusEnum.Requested) throw new GeneralException("El registro tiene un status que no permite la acción");

                // Only a Requested record can reach Approved. Any other status, including Approved
                // itself, is rejected above, so a repeated request fails instead of saving again.
                recognizance.Status = RecognizanceStatusEnum.Approved;

                // Saving before publishing means event handlers run only after the approval is
                // stored.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new RecognizanceSetApprovedEvent(recognizance, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every failure is rewrapped here, including the validation messages above. The
                // original message travels only as the second argument.
                throw new GeneralException("Error al actualizar el registro como aprobado", ex.Message);
            }
        }
    }
}
