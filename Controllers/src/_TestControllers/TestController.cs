/*
 * Realigns each employee's extension entry date and date of birth with the values stored in that
 * employee's earliest log event, through an anonymous POST endpoint. For each employee, the log
 * payload is read either from raw UTF-8 bytes or from a JSON string, and the two dates are
 * compared by calendar day. Differing dates are overwritten, one save after the loop persists the
 * edits, and the count of distinct changed employees is returned.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities;

using System.Text;
using System.Text.Json;

namespace Controllers._TestControllers;
[Route("api/[controller]")]
[ApiController]
[AllowAnonymous]
public class TestController : ControllerBase
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public TestController(
        ITelnelorRepository repository,
        IUnitOfWork unitOfWork,
        IMediator mediator
    )
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    [HttpPost("employees")]
    public async Task<string> Update()
    {
        // The extension is included because both dates are read from it and written to it below.
        var employees = await _repository.GetAll<Employee>(new IncludeSpecificationBase<Employee>(x => x.EmployeeExtension));

        List<Employee> employeesAffected = new List<Employee>();

        foreach (var employee in employees)
        {
            // MinBy on CreatedDate picks the oldest matching log, not the newest, and runs one
            // query per employee; employees with no log are skipped.
            var lastLog = (await _repository.Search<LogEvent>(x =>
                    x.EntityId == employee.Id
                    && x.EntityType == BELROREN.Domain.Enums.EntityTypeEnum.Employee)).MinBy(x => x.CreatedDate);

            if (lastLog is null)
                continue;

            if (string.IsNullOrWhiteSpace(lastLog.PayloadJson))
            {

                // With no JSON text, the binary payload is decoded as UTF-8 and must hold
                // top-level FechaIngreso and FechaNacimiento strings; a missing property or
                // unparsable date throws and ends the request before anything is saved.
                using var jsonDocument = JsonDocument.Parse(Encoding.UTF8.GetString(lastLog.Payload));
                JsonElement root = jsonDocument.RootElement;

                var entryDateValue = Convert.ToDateTime(root.GetProperty("FechaIngreso").GetString());

                // Only the date part is compared, so 2020-03-01 08:00 against 2020-03-01 00:00
                // counts as no change, but a differing value is copied with its time of day.
                if (employee.EmployeeExtension.EntryDate.Date != entryDateValue.Date)
                {
                    // An employee whose two dates both differ is added twice; Distinct at the end
                    // counts that employee once.
                    employeesAffected.Add(employee);
                    employee.EmployeeExtension.EntryDate = entryDateValue;
                }


                var dateOfBirthValue = Convert.ToDateTime(root.GetProperty("FechaNacimiento").GetString());

                if (employee.EmployeeExtension.DateOfBirth.Date != dateOfBirthValue.Date)
                {
                    employeesAffected.Add(employee);
                    employee.EmployeeExtension.DateOfBirth = dateOfBirthValue;
                }

            } else
            {
                using var jsonDocument = JsonDocument.Parse(lastLog.PayloadJson);
                JsonElement root = jsonDocument.RootElement;

                DateTime entryDateValue;

                // Contains scans the raw text, so the key appearing anywhere in the payload
                // selects the nested EmployeeExtension path; otherwise the flat key is read.
                if (!lastLog.PayloadJson.Contains("EntryDate"))
                {
                    entryDateValue = Convert.ToDateTime(root.GetProperty("FechaIngreso").GetString());
                }
                else
                {
                    entryDateValue = Convert.ToDateTime(root.GetProperty("EmployeeExtension").GetProperty("EntryDate").GetString());
                }

                if (employee.EmployeeExtension.EntryDate.Date != entryDateValue.Date)
                {
                    employeesAffected.Add(employee);
                    employee.EmployeeExtension.EntryDate = entryDateValue;
                }

                
                DateTime dateOfBirth;

                if (!lastLog.PayloadJson.Contains("DateOfBirth"))
                {
                    dateOfBirth = Convert.ToDateTime(root.GetProperty("FechaNacimiento").GetString());
                }
                else
                {
                    dateOfBirth = Convert.ToDateTime(root.GetProperty("EmployeeExtension").GetProperty("DateOfBirth").GetString());
                }

                if (employee.EmployeeExtension.DateOfBirth.Date != dateOfBirth.Date)
                {
                    employeesAffected.Add(employee);
                    employee.EmployeeExtension.DateOfBirth = dateOfBirth;
                }
            }


        }

        // Saving only once after the loop means no edit is saved if any employee's payload throws.
        await _unitOfWork.SaveChangesAsync();

        return $"Employees updated: {employeesAffected.Distinct().Count()}";

    }

    [HttpPost("project-approve")]
    public async Task ApproveProject()
    {
        
    }

    


}
