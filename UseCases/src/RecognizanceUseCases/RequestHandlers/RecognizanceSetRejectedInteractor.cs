/*
 * Rejects a requested recognizance for the logged-in user as a MediatR handler. It loads the
 * active user with the profiles of that user's employee and requires one of two profile short
 * names. It then loads the recognizance with its project, checks that it is still Requested, and
 * sets it to Rejected. The change is saved through the unit of work, and an event is published
 * with the record and the employee's full name. Any failure is rethrown as one GeneralException.
 */
using BELROREN.Domain.Interfaces;
using FluentValidation;
using MediatR;
using UseCases.RecognizanceUseCases.Requests;
using UseCases.RecognizanceUseCases.Notifications;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Enums;

namespace UseCases.RecognizanceUseCases.RequestHandlers
{
    
    public class RecognizanceSetRejectedInteractor : AsyncRequestHandler<RecognizanceSetRejectedInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public RecognizanceSetRejectedInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }


        protected override async Task Handle(RecognizanceSetRejectedInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The two include specifications load Employee.Profile and each extra profile's
                // Profile, which the permission check below reads; an inactive user matches
                // nothing and is treated as invalid.
                var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Inactive,
                        new IncludeSpecificationBase<User>
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).Profile }
                        },
                        new IncludeSpecificationBase<User>
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                        }
                        );
                if (user == null)
                    throw new GeneralException("El usuario autenticado no es válido");
                // Permission passes if any one short name matches, so a main "Sales" profile with
                // an extra "Admin" profile is allowed.
                var profiles = new List<string>() { user.Employee.Profile.ShortName };
                profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
                if (profiles.All(r => r != "Admin" && r != "NORVATEC_Financial_Controller"))
                    throw new GeneralException("No tiene permisos para la acción solicitada");
                var recognizance = await _repository.SingleOrDefault<Recognizance>(p => p.Id == request.RecognizanceId,
                    new IncludeSpecificationBase<Recognizance>(x => x.Project));
                if(recognizance == null)
                    throw new GeneralException("El registro no es existe");
                // Only Requested records can become Rejected; an already Rejected record throws
                // here.
                if(recognizance.Status != RecognizanceStatusEnum.Requested)
                    throw new GeneralException("El registro tiene un status que no permite la acción");

                recognizance.Status = RecognizanceStatusEnum.Rejected;


                // Saving comes before publishing, so if the save throws, no event is sent.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new RecognizanceSetRejectedEvent(recognizance, user.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                // The handler's own GeneralExceptions are wrapped here too, and their specific
                // message is passed as the second argument.
                throw new GeneralException("Error al actualizar el registro como rechazado", e.Message);
            }
        }
    }
}
