using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceUseCases.Notifications;
using UseCases.ClientInvoiceUseCases.Requests;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers;

// Los errores que llegan aquí y no son GeneralException, los captura ExceptionHandlingBehavior

public class ClientInvoiceUpdatePaymentInfoInteractor : AsyncRequestHandler<ClientInvoiceUpdatePaymentInfoInputPort> {
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientInvoiceUpdatePaymentInfoInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ClientInvoiceUpdatePaymentInfoInputPort request, CancellationToken cancellationToken) {
        try {
            // Verificar que exista la factura
            var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.PaymentData.InvoiceId);
            if (invoice is null) {
                throw new GeneralException("El registro no existe");
            }

            // Se valida el usuario que está solicitando la operación
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                // Con "Employee" tenemos después acceso a su perfil
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                // Con "ExtraProfiles" tenemos después acceso a la información de los perfiles extra
                new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } }
            );
            if (user is null) {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // This relies on both includes above having loaded Employee, Profile and each
            // ExtraProfile's Profile; an empty ExtraProfiles list leaves only the main profile.
            var userProfiles = new List<string> { user.Employee.Profile.ShortName };
            userProfiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // En el proceso actual solo los adminsitradores y el área de cobranza pueden modificar el registro
            if (userProfiles.All(u => u != "Admin" && u != "Acc_Rec_Payable")) {
                // An Admin or Acc_Rec_Payable profile in either the main profile or any extra
                // profile is enough to get past this check.
                throw new GeneralException("El usuario no tiene permiso para la acción solicitada");
            }

            // Si no es administrador se deben verificar los criterios
            if (user.Employee.Profile.ShortName != "Admin") {
                // Solo los que tienen un status de "timbrado" o "depositado" son editables
                if (invoice.Status is not (InvoiceStatusEnum.Delivered or InvoiceStatusEnum.Paid)) {
                    // The status bypass looks only at the main profile, so a user whose Admin
                    // profile is an extra one is still held to the Delivered or Paid rule.
                    throw new GeneralException("El registro tiene un status que no permite la acción");
                }
            }

            // Solo traemos por referencia lo que el usuario puede cambiar, para que entity framework funcione de forma adecuada
            invoice.PaymentDate = request.PaymentData.PaymentDate;

            // A blank PDF field keeps the stored PDF and path untouched, so an update with no
            // files changes only PaymentDate.
            var uploadPdf = false;
            if (!string.IsNullOrWhiteSpace(request.PaymentData.PaymentComplementPdf)) {
                // La ruta no viene si no se hizo ningún cambio al PDF previamente cargado
                invoice.PaymentComplementPdf = request.PaymentData.PaymentComplementPdf;
                // The path is copied only together with the PDF content, so a path sent without
                // content is ignored.
                invoice.PaymentComplementPdfFilePath = request.PaymentData.PaymentComplementPdfFilePath;
                // Indica que se debe de subir algo ya que solo se envía la ruta en el request cuando se hizo un cambio y se agregó un nuevo pdf
                uploadPdf = true;
            }

            var uploadXml = false;
            // The XML follows the same rule as the PDF: it is replaced only when non-blank.
            if (!string.IsNullOrWhiteSpace(request.PaymentData.PaymentComplementXml)) {
                invoice.PaymentComplementXml = request.PaymentData.PaymentComplementXml;
                invoice.PaymentComplementXmlFilePath = request.PaymentData.PaymentComplementXmlFilePath;
                uploadXml = true;
            }

            // Saving happens before publishing, so the event handler sees persisted data; a
            // failure in the handler does not undo the saved payment date.
            await _unitOfWork.SaveChangesAsync();

            // Se genera un evento cuyo manejador hará la subida de archivos si es necesario y la persistencia de la bitácora
            await _mediator.Publish(new ClientInvoiceUpdatePaymentInfoEvent(invoice, uploadPdf || uploadXml, user.Employee.FullName), cancellationToken);

            // La referencia se remueve para evitar posibles errores en el entity framework
            invoice = null;
            // Both entities are nulled after the event is published, so they are no longer used
            // past this point.
            user = null;
        } catch (Exception ex) {
            // Every exception is rewrapped here, including the GeneralException messages thrown
            // above, so callers get this generic message with the inner message passed as the
            // second argument.
            throw new GeneralException("Error al actualizar la información de pago de la factura del cliente", ex.Message);
        }
    }
}
