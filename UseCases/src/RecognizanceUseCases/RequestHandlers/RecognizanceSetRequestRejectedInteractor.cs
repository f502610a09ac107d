using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Enums;
using System.Collections.Generic;
using System.Linq;
using System;
using UseCases.RecognizanceUseCases.Requests;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System.Threading.Tasks;
using System.Threading;
using UseCases.RecognizanceUseCases.Notifications;

namespace UseCases.RecognizanceUseCases.RequestHandlers
{
    /// <summary>
    /// Closes a recognition request as rejected and publishes a notification naming the rejecting
    /// employee.
    /// </summary>
    public class RecognizanceSetRequestRejectedInteractor : AsyncRequestHandler<RecognizanceSetRequestRejectedInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public RecognizanceSetRequestRejectedInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(RecognizanceSetRequestRejectedInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Users whose status is Deleted are treated as not found. Both include chains are
                // needed because the main profile and the extra profiles are read below.
                var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>[]
                    {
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
                    });

                if (user == null) throw new GeneralException("El usuario autenticado no es válido");

                var profiles = new List<string>();

                profiles.Add(user.Employee.Profile.ShortName);

                profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Access is granted when the main profile or any extra profile is Admin,
                // Operational_Admin or NORVATEC_Financial_Controller; names are compared exactly, case
                // included.
                if (profiles.All(r => r !="Admin" && r != "Operational_Admin" && r != "NORVATEC_Financial_Controller")) throw new GeneralException("No tiene permisos para la acción solicitada");

                var recognizance = await _repository.SingleOrDefault<Recognizance>(p => p.Id == request.RecognizanceId, new IncludeSpecificationBase<Recognizance>(x => x.Project));

                if (recognizance == null) throw new GeneralException("El registro no es existe");

                // The request proceeds only when the status is Pending, RequestApproved or Requested;
                // any other status, including RequestRejected, stops here, so a second rejection of
                // the same request fails.
                if (!new[] { RecognizanceStatusEnum.Pending, RecognizanceStatusEnum.RequestApproved, RecognizanceStatusEnum.Requested }.Contains(recognizance.Status))
                    throw new GeneralException("El registro tiene un status que no permite la acción");

                //Buscar las observaciones o comentarios
                var observations = await _repository.Search<RecognizanceIssue>(p => p.RecognizanceId == request.RecognizanceId);

                // Rejection needs at least one unsolved issue: an empty result or one where every
                // issue is solved both throw, so the rejection always rests on an open
                // observation.
                if (observations == null || observations.All(p => p.Solved))
                {
                    throw new GeneralException("Debe especificar las observaciones antes de rechazar la solicitud de reconocimiento");                    
                }               

                recognizance.Status = RecognizanceStatusEnum.RequestRejected;

                // Changes are saved before the event is published, so handlers see the
                // RequestRejected status; if saving throws, no notification goes out.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new RecognizanceSetRequestRejectedEvent(recognizance, user.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every failure, including the permission and validation errors above, is rethrown
                // as one general error carrying the inner message.
                throw new GeneralException("Error al rechazar la solicitud", ex.Message);
            }
        }

    }
}
