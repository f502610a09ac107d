using MediatR;
using UseCasesDTOs.ProjectSupplierLegalDocument;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;

/// <summary>
/// Solicitud de creación de un archivo de documento/contrato en base de datos
/// </summary>
public record SupplierLegalDocumentFileCreateInputPort(
    SupplierLegalDocumentFileDto DocumentFile,
    int SupplierLegalDocumentId,
    int LoggedUserId
    ) : IRequest;
