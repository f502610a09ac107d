using MediatR;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using UseCases.RecognizanceCancellationUseCases.Requests;
using UseCases.RecognizanceCancellationUseCases.Notifications;

namespace UseCases.RecognizanceCancellationUseCases.RequestHandlers
{
    public class RecognizanceCancellationCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<RecognizanceCancellationCreateInputPort>
    {
        private readonly ITelnelorRepository _repository = repository;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;
        private readonly IMediator _mediator = mediator;

        protected override async Task Handle(RecognizanceCancellationCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Valida que el usuario sea válido y que cuente con el permiso necesario
                var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId
                    && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).Profile }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                    }) ?? throw new GeneralException("El usuario autenticado no es válido");
                var profiles = new List<string>
                {
                    user.Employee.Profile.ShortName
                };
                profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
                // The user needs at least one main or extra profile whose ShortName matches Admin,
                // SubDirector, PMLeader or NORVATEC_Financial_Controller.
                if (profiles.All(u => u != "Admin" && u != "SubDirector"
                    && u != "PMLeader" && u != "NORVATEC_Financial_Controller"))
                    throw new GeneralException("No tiene permiso para la acción solicitada");

                // Valida que la factura a la que pertenezca la cancelación sea válida
                var i = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.CreateData.InvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.Section1),
                    new IncludeSpecificationBase<ClientInvoiceMaster>(p => p.CurrencyType)) ?? throw new GeneralException("La factura no es válida");

                // Valida que el reconocimiento que se está cancelando sea válido y esté aprobado
                var r = await _repository.SingleOrDefault<Recognizance>(p => p.Id == request.CreateData.RecognizanceId,
                    new IncludeSpecificationBase<Recognizance>(p => p.CurrencyType)) 
                    ?? throw new GeneralException("El reconocimiento no es válido");
                // Only approved recognizances can be cancelled.
                if (r.Status != RecognizanceStatusEnum.Approved)
                    throw new GeneralException("El reconocimiento no ha sido aprobado");

                // Valida que no se repita ese reconocimiento
                var exists = await _repository.Search<RecognizanceCancellation>(p => p.RecognizanceId == request.CreateData.RecognizanceId);
                // Any existing cancellation for this recognizance on this invoice blocks creation,
                // whatever its status. The amount check below counts only Pending and Approved
                // cancellations, so Draft ones do not use up the recognizance. For example, with
                // a recognizance of 1000 and 600 already authorized, a request for 500 gives 1100
                // and is rejected.
                if(exists.Any(p => p.ClientInvoiceId == request.CreateData.InvoiceId))
                    throw new GeneralException("No se puede repetir el mismo reconocimiento. Actualice el registro existente");

                // Valida que la cancelación no exceda el monto del reconocimiento
                if (exists.Where(c => c.Status == GenericFlowStatusEnum.Pending || c.Status == GenericFlowStatusEnum.Approved).Sum(p => p.Amount)
                    + request.CreateData.Amount > r.Amount)
                    throw new GeneralException("El monto a cancelar excede el disponible del reconocimiento");

                // Crea el registro de cancelación de reconocimiento
                var c = await _repository.Search<RecognizanceCancellation>(p => p.ClientInvoiceId == request.CreateData.InvoiceId, 
                    new IncludeSpecificationBase<RecognizanceCancellation>
                    {
                        Include = p => p.Recognizance,
                        ThenIncludes = { p => (p as Recognizance).CurrencyType }
                    });
                // A NORVATEC_Financial_Controller profile always yields Pending. Admin yields
                // Pending unless the invoice is Paid, Delivered or Canceled. Every other allowed
                // role, and Admin on such invoices, yields Draft.
                var cancellation = new RecognizanceCancellation()
                {
                    ClientInvoice = i,
                    Recognizance = r,
                    Amount = request.CreateData.Amount,
                    Comments = request.CreateData.Comments?.Trim(),
                    Status = profiles.Any(u => u == "NORVATEC_Financial_Controller") ? GenericFlowStatusEnum.Pending
                        : (profiles.Any(u => u == "Admin") && !(i.Status == InvoiceStatusEnum.Paid || i.Status == InvoiceStatusEnum.Delivered
                        || i.Status == InvoiceStatusEnum.Canceled)) ? GenericFlowStatusEnum.Pending : GenericFlowStatusEnum.Draft
                };

                // Valida la cantidad a cancelar
                if (c.All(p => p.Recognizance.CurrencyTypeId == 1))
                {
                    // c holds every cancellation already on this invoice, of any status. When it
                    // is empty, All returns true, so this branch runs.
                    var currencyTotal = c.Sum(p => p.Amount);
                    var currencyInvoice = i.Section1.Sum(p => p.AmountMxn);
                    if (currencyTotal + cancellation.AmountMxn > currencyInvoice)
                        throw new GeneralException("Se ha excedido el total de la factura");
                }
                else
                {
                    // This branch runs when at least one existing cancellation on the invoice has
                    // a recognizance of another currency type, and then compares totals in USD.
                    var dolarTotal = c.Sum(p => p.AmountUsd);
                    var dolarInvoice = i.Section1.Sum(p => p.AmountUsd);
                    if (dolarTotal + cancellation.AmountUsd > dolarInvoice)
                        throw new GeneralException("Se ha excedido el total de la factura");
                }
                
                // Guarda el registro
                await _repository.Create(cancellation);
                // The event is published only after the save succeeds, so a failed save announces
                // nothing.
                await _unitOfWork.SaveChangesAsync();

                // Notifica el registro
                await _mediator.Publish(new RecognizanceCancellationCreatedEvent(cancellation, user.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                // Every failure, including the validation messages thrown above, is rewrapped here
                // under one generic message, with the original message passed as the second
                // argument.
                throw new GeneralException("Error al registrar una cancelación de reconocimiento", e.Message);
            }
        }
    }
}
