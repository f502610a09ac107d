/*
 * Handles a supplier lookup by id: it fetches the one non-Inactive supplier matching SupplierId,
 * with its category, evaluations and address country loaded, and hands it to the output port. A
 * missing record raises a GeneralException, which the catch wraps again.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using UseCases.SupplierUseCases.Requests;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Specifications;
using MediatR;

namespace UseCases.SupplierUseCases.RequestHandlers;

/// <summary>
/// Consulta por id interactor
/// </summary>
public class SupplierByIdInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<SupplierByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    /// <summary>
    /// Metodo para la consulta por id
    /// </summary>
    protected override async Task Handle(SupplierByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            Supplier supplier = await _repository.SingleOrDefault<Supplier>(
                t => t.Id == request.SupplierId && t.Status != GeneralStatusEnum.Inactive,
                new IncludeSpecificationBase<Supplier>[]
                {
                    new IncludeSpecificationBase<Supplier>(s => s.SupplierCategory),
                    new IncludeSpecificationBase<Supplier>(s => s.Evaluations),
                    new IncludeSpecificationBase<Supplier>(s => s.Address.Country)
                });

            // Inactive suppliers are excluded by the query, so they are reported as not existing,
            // just like an unknown id.
            if (supplier == null)
            {
                throw new GeneralException("El registro no existe");
            }

            request.OutputPort.Handle(supplier);
        }
        catch (Exception error)
        {
            // This also catches the not-found exception above, which then surfaces with "El
            // registro no existe" as its detail.
            throw new GeneralException("Error al consultar el proveedor", error.Message);
        }
    }
}
