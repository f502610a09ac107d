/*
 * Flattens a single employee into one detail view object, together with its extension record,
 * related catalogs, extra profiles, documents and, where it applies, deregistration details. Most
 * text fields are upper-cased through ?., so a missing value stays null. Enums are exposed twice,
 * as a byte id and as their description text. Optional lookups fall back in different ways: a
 * missing job level becomes id 0 and text "-", an unknown sex code becomes "Indefinido", and
 * deregistration data is null unless the status is Deregistered and a deregistration record
 * exists.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain._Common.Extensions;
using System.Linq;
using UseCasesDTOs.Employee;
using UseCasesDTOs.EmployeeDocument;
using UseCasesDTOs._Common;
using UseCases._Common.Ports;

namespace Presenters.EmployeePresenters
{
    /// <summary>
    /// Content must be read only after Handle has run. Each call builds a fresh EmployeeSelectData,
    /// so nothing from an earlier employee carries over. Both Contact blocks are always created
    /// even when TelnelorContactInfo is null, because only their members use ?.; such a block then
    /// holds null CellPhone and Email. The Address block is likewise always created, and every one
    /// of its members is null when the extension's Address is null, including CountryId.
    /// </summary>
    public class EmployeeSelectPresenter : IPresenter<Employee, EmployeeSelectData>
    {
        /// <summary>
        /// Sex maps only the exact codes "H" and "M"; lowercase letters, null or any other value
        /// fall into "Indefinido", which, unlike the other texts, is not upper-case. ExtraProfiles
        /// and Documents are enumerated without null checks, so both collections must be loaded,
        /// along with each item's Profile and DocumentType; an empty collection yields an empty
        /// list. Inside the deregistration branch DeregisterType is dereferenced directly. Both
        /// deregistration dates are formatted "dd MMM yyyy" under the es-US culture, so the month
        /// appears as a Spanish abbreviation. UserName is null when there is no UserAccount.
        /// </summary>
        public void Handle(Employee response)
        {
            // Unlike the optional members handled with ?., EmployeeExtension, its
            // PersonalContactInfo, CurrencyType, TelnelorUnit, BusinessUnit and EmployeeJobTitle
            // are dereferenced directly and must be present.
            Content = new EmployeeSelectData()
            {
                Id = response.Id,
                Name = response.Name?.ToUpper(),
                FatherLastName = response.FatherLastName?.ToUpper(),
                MotherLastName = response.MotherLastName?.ToUpper(),
                ShortName = response.ShortName?.ToUpper(),
                TelnelorContactInfo = new Contact()
                {
                    CellPhone = response.TelnelorContactInfo?.CellPhone,
                    Email = response.TelnelorContactInfo?.Email
                },
                TemporalEmail = response.EmployeeExtension.TemporalEmail,

                //Datos de la cuenta de usuario
                ProfileId = response.ProfileId,
                Profile = response.Profile?.Description?.ToUpper(),
                HasUserAccount = response.HasUserAccount,

                //Datos del colaborador
                IdRH = response.EmployeeExtension.IdRH,
                PersonalContactInfo = new Contact()
                {
                    CellPhone = response.EmployeeExtension.PersonalContactInfo.CellPhone,
                    Email = response.EmployeeExtension.PersonalContactInfo.Email
                },
                CurrencyTypeId = response.EmployeeExtension.CurrencyTypeId,
                CurrencyType = response.EmployeeExtension.CurrencyType.ShortDescription.ToUpper(),
                TelnelorUnitId = response.EmployeeExtension.TelnelorUnitId,
                TelnelorUnit = response.EmployeeExtension.TelnelorUnit.CommercialName?.ToUpper(),
                BusinessUnitId = response.EmployeeExtension.BusinessUnitId,
                BusinessUnit = response.EmployeeExtension.BusinessUnit.Description?.ToUpper(),
                EntryDate = response.EmployeeExtension.EntryDate,
                PayrollMoveDate = response.EmployeeExtension.PayrollMoveDate,
                Location = response.EmployeeExtension.Location?.ToUpper(),
                Relocation = response.EmployeeExtension.Relocation?.ToUpper(),
                EmployeeJobTitleId = response.EmployeeExtension.EmployeeJobTitleId,
                EmployeeJobTitle = response.EmployeeExtension.EmployeeJobTitle.Description?.ToUpper(),
                EmployeeJobLevelId = response.EmployeeExtension.EmployeeJobLevelId ?? 0,
                EmployeeJobLevel = response.EmployeeExtension.EmployeeJobLevel?.Description?.ToUpper() ?? "-",
                DateOfBirth = response.EmployeeExtension.DateOfBirth,
                SocialSecurityNumber = response.EmployeeExtension.SocialSecurityNumber?.ToUpper(),
                RFC = response.EmployeeExtension.RFC?.ToUpper(),
                CURP = response.EmployeeExtension.CURP?.ToUpper(),
                Sex = response.EmployeeExtension.Sex switch
                {
                    "H" => "HOMBRE",
                    "M" => "MUJER",
                    _ => "Indefinido"
                },
                MaritalStatusId = (byte)response.EmployeeExtension.MaritalStatus,
                MaritalStatus = response.EmployeeExtension.MaritalStatus.GetDescription()?.ToUpper(),
                ComputerSupplierId = response.EmployeeExtension.ComputerSupplierId,
                ComputerSupplier = response.EmployeeExtension.ComputerSupplier?.Description?.ToUpper(),
                ResponsiveComputerId = (byte)response.EmployeeExtension.ResponsiveComputer,
                ResponsiveComputer = response.EmployeeExtension.ResponsiveComputer.GetDescription()?.ToUpper(),
                ResponsiveCelId = (byte)response.EmployeeExtension.ResponsiveCel,
                ResponsiveCel = response.EmployeeExtension.ResponsiveCel.GetDescription()?.ToUpper(),
                IMEICel = response.EmployeeExtension.IMEICel?.ToUpper(),
                ResponsiveProtectionKitId = (byte)response.EmployeeExtension.ResponsiveProtectionKit,
                ResponsiveProtectionKit = response.EmployeeExtension.ResponsiveProtectionKit.GetDescription()?.ToUpper(),
                Studies = response.EmployeeExtension.Studies?.ToUpper(),
                Allergies = response.EmployeeExtension.Allergies?.ToUpper(),
                Ailments = response.EmployeeExtension.Ailments?.ToUpper(),
                ContractTypeId = response.EmployeeExtension.ContractTypeId,
                ContractType = response.EmployeeExtension.ContractType?.Description?.ToUpper(),
                ContractDue = response.EmployeeExtension.ContractDue,
                SavingFund = response.EmployeeExtension.SavingFund?.ToUpper(),
                BenefitId = response.EmployeeExtension.BenefitId,
                Benefit = response.EmployeeExtension.Benefit?.Description?.ToUpper(),
                FuelCard = response.EmployeeExtension.FuelCard?.ToUpper(),
                FirstEmergencyContactName = response.EmployeeExtension.FirstEmergencyContactName?.ToUpper(),
                FirstEmergencyContactRelationship = response.EmployeeExtension.FirstEmergencyContactRelationship?.ToUpper(),
                FirstEmergencyContactPhone = response.EmployeeExtension.FirstEmergencyContactPhone?.ToUpper(),
                SecondEmergencyContactName = response.EmployeeExtension.SecondEmergencyContactName?.ToUpper(),
                SecondEmergencyContactRelationship = response.EmployeeExtension.SecondEmergencyContactRelationship?.ToUpper(),
                SecondEmergencyContactPhone = response.EmployeeExtension.SecondEmergencyContactPhone?.ToUpper(),
                ThirdEmergencyContactName = response.EmployeeExtension.ThirdEmergencyContactName?.ToUpper(),
                ThirdEmergencyContactRelationship = response.EmployeeExtension.ThirdEmergencyContactRelationship?.ToUpper(),
                ThirdEmergencyContactPhone = response.EmployeeExtension.ThirdEmergencyContactPhone?.ToUpper(),
                Nationality = response.EmployeeExtension.Nationality?.ToUpper(),
                PlaceOfBirth = response.EmployeeExtension.PlaceOfBirth?.ToUpper(),
                InterbankAccount = response.EmployeeExtension.InterbankAccount?.ToUpper(),
                RiskImss = response.EmployeeExtension.RiskImss?.ToUpper(),
                RiskSyndicate = response.EmployeeExtension.RiskSyndicate?.ToUpper(),
                Address = new Address()
                {
                    Street = response.EmployeeExtension.Address?.Street?.ToUpper(),
                    Ext = response.EmployeeExtension.Address?.Ext?.ToUpper(),
                    Int = response.EmployeeExtension.Address?.Int?.ToUpper(),
                    District = response.EmployeeExtension.Address?.District?.ToUpper(),
                    City = response.EmployeeExtension.Address?.City?.ToUpper(),
                    State = response.EmployeeExtension.Address?.State?.ToUpper(),
                    ZipCode = response.EmployeeExtension.Address?.ZipCode?.ToUpper(),
                    CountryId = response.EmployeeExtension.Address?.CountryId,
                    Country = response.EmployeeExtension.Address?.Country?.Description?.ToUpper(),
                },
                ExtraProfiles = response.ExtraProfiles.Select(e => new GenericCatalog()
                {
                    Id = e.ProfileId,
                    Description = e.Profile.Description?.ToUpper()
                }).ToList(),
                Documents = response.Documents.Select(d => new EmployeeDocumentAdvancedListItem()
                {
                    Id = d.Id,
                    FileName = d.FileName,
                    FilePath = d.FilePath,
                    Comments = d.Comments,
                    DocumentType = d.DocumentType.Description,
                }).ToList(),
                UserName = response.UserAccount?.Username,
                StatusId = (byte)response.Status,
                Status = response.Status.GetDescription(),
                DeregisterData = response.Status == EmployeeStatusEnum.Deregistered && response.DeregisteredEmployee is not null ? new EmployeeDeregisterSelectData()
                {
                    DeregisterTypeId = response.DeregisteredEmployee.DeregisterTypeId,
                    DeregisterType = response.DeregisteredEmployee.DeregisterType.Description,
                    Comments = response.DeregisteredEmployee.Comments,
                    PaymentDate = response.DeregisteredEmployee.PaymentDate,
                    PaymentDateTxt = response.DeregisteredEmployee.PaymentDate.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")),
                    DeregisterDate = response.DeregisteredEmployee.DeregisterDate,
                    DeregisterDateTxt = response.DeregisteredEmployee.DeregisterDate.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")),
                    CelReturned = response.DeregisteredEmployee.CelReturned,
                    ComputerReturned = response.DeregisteredEmployee.ComputerReturned,
                    DeregisteredFromBenefits = response.DeregisteredEmployee.DeregisteredFromBenefits,
                    PersonalProtectionKitReturned = response.DeregisteredEmployee.PersonalProtectionKitReturned,
                    Rehirable = response.DeregisteredEmployee.Rehirable,
                } : null,
                DifferentialSchemeId = response.EmployeeExtension.DifferentialSchemeId,
                DifferentialScheme = response.EmployeeExtension.DifferentialScheme?.CommercialName?.ToUpper()
            };
        }

        /// <summary>
        /// Handle assigns Content in a single object initializer. If any required member is missing
        /// and throws, the assignment never happens and Content keeps its earlier value, or null.
        /// </summary>
        public EmployeeSelectData Content { get; private set; }
    }
}
