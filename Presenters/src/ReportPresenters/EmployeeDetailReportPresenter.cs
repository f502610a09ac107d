/*
 * Turns employee entities into flat detail-report rows, upper-casing the text fields and reading
 * most of them from the optional extension record; the rows are built in one pass and stored in
 * Content for the caller to read after Handle.
 */
using System.Collections.Generic;
using System.Linq;
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;
using BELROREN.Domain._Common.Extensions;

namespace Presenters.ReportPresenters;

public class EmployeeDetailReportPresenter : IPresenter<IEnumerable<Employee>, List<EmployeeDetailReportDto>>
{
    public void Handle(IEnumerable<Employee> response)
    {
        Content = response.Select(p => new EmployeeDetailReportDto
        {
            Name = p.Name?.ToUpper(),
            FatherLastName = p.FatherLastName?.ToUpper(),
            MotherLastName = p.MotherLastName?.ToUpper(),
            DateOfBirth = p.EmployeeExtension?.DateOfBirth.ToString("yyyy-MM-dd"),
            CityOfBirth = p.EmployeeExtension?.PlaceOfBirth?.ToUpper(),
            Nationality = p.EmployeeExtension?.Nationality?.ToUpper(),
            Sex = p.EmployeeExtension?.Sex?.ToUpper() == "M" ? "MUJER" : "HOMBRE",
            MaritalStatus = p.EmployeeExtension?.MaritalStatus.GetDescription().ToUpper(),
            Nss = p.EmployeeExtension?.SocialSecurityNumber?.ToUpper(),
            Rfc = p.EmployeeExtension?.RFC?.ToUpper(),
            Curp = p.EmployeeExtension?.CURP?.ToUpper(),
            Studies = p.EmployeeExtension?.Studies?.ToUpper(),
            Allergies = p.EmployeeExtension?.Allergies?.ToUpper(),
            Sickness = p.EmployeeExtension?.Ailments?.ToUpper(),
            Status = p.Status.GetDescription(),
            Scheme = p.EmployeeExtension?.TelnelorUnit?.CommercialName?.ToUpper(),
            BusinessUnit = p.EmployeeExtension?.BusinessUnit?.Description?.ToUpper()
        }).ToList();
    }
    /// <summary>
    /// Stays null until Handle runs; each call replaces it.
    /// </summary>
    public List<EmployeeDetailReportDto> Content { get; private set; }
}
