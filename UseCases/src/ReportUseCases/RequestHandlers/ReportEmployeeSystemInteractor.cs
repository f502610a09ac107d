/*
 * Handles the system report request: it queries the read repository for employees that have an
 * extension record and a status of Draft, Active or TemporalActive, and eagerly loads the related
 * data the report needs. The resulting list goes straight to the request's output port, which
 * formats or returns the report. Any failure along the way surfaces as a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler for the system report: loads employees with an extension whose status is
    /// new, in progress or pending, with units, profile, extra profiles and user account.
    /// </summary>
    public class ReportEmployeeSystemInteractor : AsyncRequestHandler<ReportEmployeeSystemInputPort>
    {
        /// <summary>
        /// The injected repository is the handler's only dependency and serves this single query.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;
        public ReportEmployeeSystemInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(ReportEmployeeSystemInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The filter excludes employees lacking an extension, or in any other status such
                // as Deleted, even if they have an extension. The extension navigation is listed
                // twice so that each then-include reaches one related entity, either the business
                // unit or the Telnelor unit. Profile and UserAccount are single-level includes.
                // ExtraProfiles then-includes the Profile of each extra profile, so removing an
                // include leaves that data unloaded for the output port.
                List<Employee> employees = await _repository.Search
                    (
                        p =>
                        p.EmployeeExtension != null
                        && (p.Status == EmployeeStatusEnum.Draft || p.Status == EmployeeStatusEnum.Active || p.Status == EmployeeStatusEnum.TemporalActive)
                    , new IncludeSpecificationBase<Employee>
                    {
                        Include = e => e.EmployeeExtension!,
                        ThenIncludes =
                        {
                                e => (e as EmployeeExtension)!.BusinessUnit!
                        }
                    }
                    , new IncludeSpecificationBase<Employee>
                    {
                        Include = e => e.EmployeeExtension!,
                        ThenIncludes =
                        {
                                e => (e as EmployeeExtension)!.TelnelorUnit!
                        }
                    },
                    new IncludeSpecificationBase<Employee>
                    (
                        e => e.Profile!
                    ),
                    new IncludeSpecificationBase<Employee>
                    {
                        Include = e => e.ExtraProfiles,
                        ThenIncludes =
                        {
                            p => (p as EmployeeExtraProfile)!.Profile!
                        }
                    },
                    new IncludeSpecificationBase<Employee>
                    (
                        e => e.UserAccount!
                    )
                    );

                // Receives the list even when empty.
                request.OutputPort.Handle(employees);
            }
            catch (Exception ex)
            {
                // Every exception, output-port faults included, becomes a general exception
                // keeping only the inner message.
                throw new GeneralException("Error al consultar el reporte", ex.Message);
            }
        }
    }
}
