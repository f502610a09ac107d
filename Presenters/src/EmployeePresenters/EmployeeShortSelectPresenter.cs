/*
 * Maps one employee into the short detail record shown on selection, upper-casing the names and
 * extension fields. It then picks a cell phone and an email from several sources in priority
 * order, copying those contact values without upper-casing them.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases._Common.Ports;
using UseCasesDTOs.Employee;

namespace Presenters.EmployeePresenters
{
    public class EmployeeShortSelectPresenter : IPresenter<Employee, EmployeeShortSelectData>
    {
        public void Handle(Employee response)
        {
            // Name, FatherLastName and the extension's unit and business unit are required here.
            // MotherLastName, ShortName, Location and Relocation may be null and then stay null.
            Content = new EmployeeShortSelectData
            {
                Id = response.Id,
                Name = response.Name.ToUpper(),
                FatherLastName = response.FatherLastName.ToUpper(),
                MotherLastName = response.MotherLastName?.ToUpper(),
                ShortName = response.ShortName?.ToUpper(),
                TelnelorUnit = response.EmployeeExtension.TelnelorUnit.SimpleViewName.ToUpper(),
                BusinessUnit = response.EmployeeExtension.BusinessUnit.Description.ToUpper(),
                Location = response.EmployeeExtension.Location?.ToUpper(),
                Relocation = response.EmployeeExtension.Relocation?.ToUpper(),
            };

            // The cell phone comes first from TelnelorContactInfo and otherwise from the
            // extension's personal contact info. A blank or whitespace value counts as missing, so
            // a work number of "  " yields the personal one. If both are missing, CelPhone is not
            // assigned.
            if (!string.IsNullOrWhiteSpace(response.TelnelorContactInfo?.CellPhone))
            {
                Content.CelPhone = response.TelnelorContactInfo.CellPhone;
            }
            else if (!string.IsNullOrWhiteSpace(response.EmployeeExtension.PersonalContactInfo?.CellPhone))
            {
                Content.CelPhone = response.EmployeeExtension.PersonalContactInfo.CellPhone;
            }

            // The email is taken from the first non-blank of three sources, in this order:
            // TelnelorContactInfo, then the extension's TemporalEmail, then personal contact info.
            // If all three are blank, Email is not assigned.
            if (!string.IsNullOrWhiteSpace(response.TelnelorContactInfo?.Email))
            {
                Content.Email = response.TelnelorContactInfo.Email;
            }
            else
                if (!string.IsNullOrWhiteSpace(response.EmployeeExtension.TemporalEmail))
                {
                    Content.Email = response.EmployeeExtension.TemporalEmail;
                }
                else if (!string.IsNullOrWhiteSpace(response.EmployeeExtension.PersonalContactInfo?.Email))
                {
                    Content.Email = response.EmployeeExtension.PersonalContactInfo.Email;
                }
        }

        public EmployeeShortSelectData Content { get; private set; }
    }
}
