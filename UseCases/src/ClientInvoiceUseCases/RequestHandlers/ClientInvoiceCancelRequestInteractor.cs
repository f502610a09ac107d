using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Enums;
using MediatR;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers;
/// <summary>
/// Clase para manejar la inetraction para solicitar la cancelacion de la factura
/// </summary>
public class ClientInvoiceCancelRequestInteractor : AsyncRequestHandler<ClientInvoiceCancelRequestInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    //Dentro del constructor se hace la inyección de la dependencia de los repositories
    private readonly IMediator _mediator;
    public ClientInvoiceCancelRequestInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    /// <summary>
    /// Método que se ejecuta al llamar a la interaction
    /// </summary>
    /// <param name="request">Dto para la solicitud</param>
    /// <param name="cancellationToken">Token para cancelar alguna solicitud</param>
    protected override async Task Handle(ClientInvoiceCancelRequestInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            //Primero hacemos la búsqueda de si existe una factura con el id recibido en el request
            var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(
                p => p.Id == request.CancelRequestData.InvoiceId,
                new IncludeSpecificationBase<ClientInvoiceMaster>(x => x.CanceledInfo));
            //validamos que exista la entidad
            if (invoice is null)
                throw new GeneralException("El registro no es válido");
            //Checamos que el modelo tenga un status que permita la acción
            if (invoice.Status != InvoiceStatusEnum.Issued && invoice.Status != InvoiceStatusEnum.Approved &&
                invoice.Status != InvoiceStatusEnum.Delivered)
                throw new GeneralException("El registro tiene un status que no permite la acción");
            //Validamos que es usuario que ejecuto la operación sea válido
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee)!.Profile! }
                },
                new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes =
                    {
                        e => (e as Employee)!.ExtraProfiles,
                        p => (p as EmployeeExtraProfile)!.Profile!
                    }
                });
            // The user is also null when its status is Deleted.
            if (loggedUser is null)
                throw new GeneralException("El usuario autenticado no es válido");
            //Nos ocupamos que para realizar esta acción solo el jefe de la unidad de negocios y el director tengan permisos
            var userProfiles = new List<string> { loggedUser.Employee!.Profile!.ShortName }
                .Concat(loggedUser.Employee!.ExtraProfiles.Select(e => e.Profile!.ShortName));
            // Rejected only when none of the profiles, main or extra, is one of the four names.
            // One match is enough: main "Sales" with extra "Director" passes.
            if (userProfiles
                .All(u => u != "Admin" && u != "SubDirector" && u != "PMLeader" && u != "Director"))
                throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
            //Hay alguna revisión con observaciones sin contestar
            var invoiceIssues = await _repository.Search<ClientInvoiceIssue>(
                p => p.ClientInvoiceId == invoice.Id);
            // Any issue with Solved false blocks the request. An invoice with no issues passes.
            if (invoiceIssues.Any(i => i.Solved == false))
                throw new GeneralException("No se puede enviar la solicitud con observaciones de la revisión sin resolver");
            //Marcamos el modelo como requerido de cancelación
            //El status de la factura cambia a cancelación en revisión
            invoice.Status = InvoiceStatusEnum.CancelPending;
            ClientInvoiceCanceled? newValue;
            //validamos si la factura tiene definido el campo de CanceledInfo
            if (invoice.CanceledInfo is null)
            {
                // The new record is linked through ClientInvoice. Comments are trimmed, and null
                // comments stay null.
                newValue = new ClientInvoiceCanceled
                {
                    ClientInvoice = invoice,
                    Comments = request.CancelRequestData.Comments?.Trim()
                };
                //Ee valida que tenga documento de soporte
                if (!string.IsNullOrWhiteSpace(request.CancelRequestData.ClientRequestDocument))
                {
                    // The path is stored only together with a non-blank document.
                    newValue.ClientRequest = request.CancelRequestData.ClientRequestDocument;
                    newValue.ClientRequestFilePath = request.CancelRequestData.ClientRequestFilePath;
                }
                //guardamos el newValue en la base de datos
                await _repository.Create(newValue);
            }
            else
            {
                //Para facturas que ya tenían el propiedad de CanceledInfo
                invoice.CanceledInfo.Comments = request.CancelRequestData.Comments?.Trim();
                //Ee valida que tenga documento de soporte
                if (!string.IsNullOrWhiteSpace(request.CancelRequestData.ClientRequestDocument))
                {
                    // The document and path are replaced only when a non-blank document arrives.
                    // Otherwise the values already stored stay. The path is copied as sent,
                    // without its own check.
                    invoice.CanceledInfo.ClientRequest = request.CancelRequestData.ClientRequestDocument;
                    invoice.CanceledInfo.ClientRequestFilePath =
                        request.CancelRequestData.ClientRequestFilePath;
                }

                // The event receives the same record in both branches, the new one or the existing
                // one. It is published only after the changes are saved.
                newValue = invoice.CanceledInfo;
            }

            //guardamos los cambios en la propiedad de Status
            await _unitOfWork.SaveChangesAsync();
            //Accionamos el evento
            await _mediator.Publish(new ClientInvoiceCancelRequestEvent(newValue, loggedUser.Employee.FullName),
                cancellationToken);
        }
        catch (Exception e)
        {
            // Every exception from the try block, including the validation GeneralExceptions
            // thrown above, is rethrown as a new GeneralException with this message and the
            // original message as the second argument.
            throw new GeneralException("Error al solicitar la cancelación de la factura", e.Message);
        }
    }
}
