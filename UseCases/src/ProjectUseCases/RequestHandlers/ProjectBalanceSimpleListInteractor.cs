/*
 * Lists active projects with their client documents, payments and expenses converted by currency
 * history, and pushes the list to the request's output port. The status filter is shared by both
 * branches; non-PM callers also get a supplier filter. Projects and their related data load first,
 * then the non-deleted currency history, and the conversion runs in memory on each project.
 */
using BELROREN.Domain.Enums;
using System.Linq.Expressions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectUseCases.Requests;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.ProjectUseCases.RequestHandlers;

public class ProjectBalanceSimpleListInteractor : AsyncRequestHandler<ProjectBalanceSimpleListInputPort>
{

    /// <summary>
    /// Read repository used for both the project query and the currency history query.
    /// </summary>
    private readonly ITelnelorReadRepository _repository;

    public ProjectBalanceSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ProjectBalanceSimpleListInputPort request,
        CancellationToken cancellationToken)
    {
        try
        {
            Expression<Func<Project, bool>> predicate;
            // PM callers see every project in the Approved, ApprovedWithException, Hold or
            // PendingForClose states.
            if (request.IsPm)
            {
                predicate = p => p.EntityStatus == ProjectStatusEnum.Approved ||
                p.EntityStatus == ProjectStatusEnum.ApprovedWithException || p.EntityStatus == ProjectStatusEnum.Hold ||
                p.EntityStatus == ProjectStatusEnum.PendingForClose;
            }
            else
            {
                // Other callers see only PSPM projects where the request's supplier is linked and
                // has at least one approved legal document.
                predicate = p => p.ProjectProcurementType == ProjectProcurementTypeEnum.PSPM &&
                p.Suppliers.Any(s => s.SupplierId == request.SupplierId && s.LegalDocuments.Any(d =>
                d.Status == GenericFlowStatusEnum.Approved)) &&
                (p.EntityStatus == ProjectStatusEnum.Approved ||
                p.EntityStatus == ProjectStatusEnum.ApprovedWithException || p.EntityStatus == ProjectStatusEnum.Hold ||
                p.EntityStatus == ProjectStatusEnum.PendingForClose);
            }

            // ClientLegalDocuments is named in two include specifications so that each document
            // loads both its CurrencyType and its ClientPayments.
            List<Project>? liProjects = await _repository.Search(predicate,
                new IncludeSpecificationBase<Project>()
                {
                    Include = p => p.ClientLegalDocuments,
                    ThenIncludes =
                    {
                        p => (p as ProjectClientLegalDocument).CurrencyType
                    }
                }, new IncludeSpecificationBase<Project>()
                {
                    Include = p => p.Expenses,
                    ThenIncludes =
                     {
                        x => (x as ProjectExpense).CurrencyType
                     }
                },
             new IncludeSpecificationBase<Project>()
             {
                 Include = p => p.ClientLegalDocuments,
                 ThenIncludes =
                                                {
                        p => (p as ProjectClientLegalDocument).ClientPayments,
                                                }
             });

            // History is read once without tracking and shared by every project's conversion.
            var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);

            liProjects.ForEach(x =>
            {
                x.SetClientDocAndPaymentsExchange(currencyTypeHistory);
                x.SetExpensesExchange(currencyTypeHistory);
            });

            // The handler returns nothing, so the result reaches the caller only through the
            // output port.
            request.OutputPort.Handle(liProjects);
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a GeneralException that keeps only the inner exception's
            // message.
            throw new GeneralException("Error al listar los proyectos activos", ex.Message);
        }
    }

}
