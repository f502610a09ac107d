using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;

/// <summary>
/// Solicitud de eliminación de archivo de documento/contrato en base de datos
/// </summary>
public record SupplierLegalDocumentFileDeleteInputPort(
    int SupplierLegalDocumentFileId,
    int LoggedUserId
    ) : IRequest;
