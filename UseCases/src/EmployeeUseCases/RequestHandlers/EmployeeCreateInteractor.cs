/*
 * Creates a new employee record from a request dispatched through MediatR. The handler loads the
 * requesting user with their main and extra profiles and rejects the call unless one of four
 * profile short names is present. It then resolves each referenced catalog id to a stored entity,
 * stopping at the first invalid one, and copies trimmed free-text fields onto a new Employee with
 * its extension and address. Only after saving does it publish a creation event, optionally send a
 * computer-supply log request, and hand the entity to the request's output port.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeComputerSupplyLogUseCases.Requests;
using UseCases.EmployeeUseCases.Notifications;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.RequestHandlers;

/// <summary>
/// MediatR handler for EmployeeCreateInputPort with no response value; the result leaves through
/// request.OutputPort instead of a return value.
/// </summary>
public class EmployeeCreateInteractor : AsyncRequestHandler<EmployeeCreateInputPort>
{
    /// <summary>
    /// Used for every catalog lookup, the username check and the final Create; nothing is persisted
    /// until _unitOfWork saves.
    /// </summary>
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    /// <summary>
    /// Used after the save, both to publish the creation event and to send the supply-log request.
    /// </summary>
    private readonly IMediator _mediator;


    public EmployeeCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }


    /// <summary>
    /// The output port receives the employee only when every validation, the save and both
    /// notifications succeed; on any exception it is never called.
    /// </summary>
    protected override async Task Handle(EmployeeCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = x => x.Employee,
                        ThenIncludes = { x => (x as Employee)!.Profile }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = x => x.Employee,
                        ThenIncludes = { x => (x as Employee)!.ExtraProfiles, x => (x as EmployeeExtraProfile)!.Profile }
                    });

            if (loggedUser == null)
                throw new GeneralException("El usuario registrado no existe");

            // The null-forgiving operators assume the user has an employee with a main profile; if
            // not, the NullReferenceException is caught at the bottom and rewrapped like any
            // validation error.
            var profiles = new List<string> { loggedUser.Employee!.Profile!.ShortName };
            profiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile!.ShortName));

            // Passes when at least one of the user's short names is in the allowed set; for
            // example, profiles ["X", "RHBP"] pass, while ["X"] alone throws.
            if (profiles.All(r => r != "Admin" && r != "NORVATEC_RH_Coord" && r != "NORVATEC_Admin_Manager" && r != "RHBP"))
                throw new GeneralException("El usuario no tiene permiso para realizar la operación");

            // Only the first three allowed names set this flag, so "RHBP" alone passes the
            // permission check but not this one. Below, the flag decides whether a user account
            // and profiles are created and what HasUserAccount is stored as.
            var canUpdateDifferentialScheme = profiles.Any(r => r == "Admin" || r == "NORVATEC_RH_Coord" || r == "NORVATEC_Admin_Manager");


            // *** Mapeo de valores ***
            var newEmployee = new Employee { EmployeeExtension = new EmployeeExtension { Address = new() } };


            // Tipo de moneda
            var currencyType = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType>(
                t => t.Id == request.Employee.CurrencyTypeId && t.Status != GeneralStatusEnum.Deleted);
            if (currencyType == null)
                throw new GeneralException("El tipo de moneda no es válido");


            // Esquemas
            var schemes = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorUnit>(t => t.Status == GeneralStatusEnum.Active);
            // Unlike the other lookups, schemes must be Active, not merely non-deleted, and both
            // the main and the differential scheme are validated against this one list.
            if (schemes == null || schemes.All(p => p.Id != request.Employee.TelnelorUnitId))
                throw new GeneralException("El esquema no es válido");
            newEmployee.EmployeeExtension.TelnelorUnit = schemes.First(p => p.Id == request.Employee.TelnelorUnitId);

            // A null or 0 differential id skips validation. FirstOrDefault then leaves
            // DifferentialScheme null, unless an active unit happens to have Id 0.
            if (request.Employee.DifferentialSchemeId != null && request.Employee.DifferentialSchemeId != 0 && schemes.All(p => p.Id != request.Employee.DifferentialSchemeId))
                throw new GeneralException("El esquema diferencial no es válido");
            newEmployee.EmployeeExtension.DifferentialScheme = schemes.FirstOrDefault(p => p.Id == request.Employee.DifferentialSchemeId);


            // Unidad de negocio
            var businessUnit = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit>(
                t => t.Id == request.Employee.BusinessUnitId && t.Status != GeneralStatusEnum.Deleted);
            if (businessUnit == null)
                throw new GeneralException("La unidad de negocio no es válida");
            newEmployee.EmployeeExtension.BusinessUnit = businessUnit;


            // Título
            var jobTitle = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeJobTitle>(
                t => t.Id == request.Employee.EmployeeJobTitleId && t.Status != GeneralStatusEnum.Deleted);
            if (jobTitle == null)
                throw new GeneralException("El título del colaborador no es válido");
            newEmployee.EmployeeExtension.EmployeeJobTitle = jobTitle;


            // Puesto
            if (request.Employee.EmployeeJobLevelId != 0)
            {
                // Reached only for a nonzero id, and the throw expression on the next line rejects
                // an id that matches nothing; an id of 0 instead clears both the navigation and
                // the foreign key below.
                var jobLevel = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeJobLevel>(
                    t => t.Id == request.Employee.EmployeeJobLevelId && t.Status != GeneralStatusEnum.Deleted);
                newEmployee.EmployeeExtension.EmployeeJobLevel = jobLevel ?? throw new GeneralException("El puesto del colaborador no es válido");
            }
            else
            {
                newEmployee.EmployeeExtension.EmployeeJobLevel = null;
                newEmployee.EmployeeExtension.EmployeeJobLevelId = null;
            }


            // Proveedor de la computadora
            if (request.Employee.ComputerSupplierId != null && request.Employee.ComputerSupplierId != 0)
            {
                // The guard above excludes null and 0, so the ?? 0 fallback never takes effect
                // here; the same holds for the contract-type, benefit and country lookups.
                var computerSupplier = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.ComputerSupplier>(
                    t => t.Id == (request.Employee.ComputerSupplierId ?? 0) && t.Status != GeneralStatusEnum.Deleted);
                if (computerSupplier == null)
                    throw new GeneralException("El proveedor de la computadora no es válido");
                newEmployee.EmployeeExtension.ComputerSupplier = computerSupplier;
            }


            // Tipo de contrato
            if (request.Employee.ContractTypeId != null && request.Employee.ContractTypeId != 0)
            {
                // Contract type, benefit and country are optional: null or 0 leaves the property
                // unset, but a nonzero id that matches nothing throws.
                var contractType = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeContractType>(
                    t => t.Id == (request.Employee.ContractTypeId ?? 0) && t.Status != GeneralStatusEnum.Deleted);
                if (contractType == null)
                    throw new GeneralException("El tipo de contrato no es válido");
                newEmployee.EmployeeExtension.ContractType = contractType;
            }


            // Beneficio
            if (request.Employee.BenefitId != null && request.Employee.BenefitId != 0)
            {
                var benefit = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeBenefit>(
                    t => t.Id == (request.Employee.BenefitId ?? 0) && t.Status != GeneralStatusEnum.Deleted);
                if (benefit == null)
                    throw new GeneralException("El beneficio no es válido");
                newEmployee.EmployeeExtension.Benefit = benefit;
            }


            // Dirección
            if (request.Employee.Address != null && request.Employee.Address.CountryId != null && request.Employee.Address.CountryId != 0)
            {
                // Country is resolved only when an Address was sent; the Address object itself
                // always exists on the new extension, so the text fields at 233 can fill it
                // regardless.
                var country = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.Country>(
                    t => t.Id == (request.Employee.Address.CountryId ?? 0) && t.Status != GeneralStatusEnum.Deleted);
                if (country == null)
                    throw new GeneralException("El país no es válido");
                newEmployee.EmployeeExtension.Address.Country = country;
            }


            // Cuenta de usuario
            if (canUpdateDifferentialScheme && request.Employee.HasUserAccount)
            {
                // Case-insensitive via ToUpper on both sides, and any non-deleted user with that
                // name blocks creation. A null UserName throws here and is rewrapped below.
                var users = await _repository.Search<User>(p => p.Username.ToUpper() == request.Employee.UserName!.ToUpper() && p.Status != GeneralStatusEnum.Deleted);
                if (users.Any())
                    throw new GeneralException("El nombre de usuario ya está en uso, especifique otro nombre de usuario");

                newEmployee.UserAccount = new User();
                
                // Profile
                var profile = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.Profile>(
                    p => p.Id == (request.Employee.ProfileId ?? 0));
                if (profile == null)
                    throw new GeneralException("El identificador del perfil principal no es válido");
                newEmployee.Profile = profile;

                newEmployee.UserAccount.Username = request.Employee.UserName?.Trim(); // Username;
                newEmployee.UserAccount.Password = request.Employee.Password; // Password;
                // Expiry is four months after creation, in UTC.
                newEmployee.UserAccount.PasswordExpiryUtc = DateTime.UtcNow.AddMonths(4);
                newEmployee.UserAccount.Status = 0;

                // Extra profiles
                foreach (var extraProfileId in request.Employee.ExtraProfiles)
                {
                    var extraProfile = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.Profile>(
                        p => p.Id == extraProfileId);
                    if (extraProfile == null)
                        throw new GeneralException("Existen perfiles adicionales que no son válidos");
                    newEmployee.ExtraProfiles.Add(new EmployeeExtraProfile { Profile = extraProfile });
                }
            }


            // *** Extender EmployeePOCO ***

            // Datos editables de Employee
            newEmployee.Name = request.Employee.Name.Trim(); // Name
            // Name and FatherLastName are trimmed without a null check, so a null value throws and
            // is rewrapped by the catch.
            newEmployee.FatherLastName = request.Employee.FatherLastName.Trim(); // FatherLastName
            newEmployee.MotherLastName = request.Employee.MotherLastName?.Trim(); // MotherLastName
            newEmployee.ShortName = request.Employee.ShortName?.Trim(); // ShortName


            // Datos editables de EmployeeExtension
            newEmployee.EmployeeExtension.DateOfBirth = request.Employee.DateOfBirth.Date; // DateOfBirth
            // Keeps only the first character after trimming, e.g. " male " gives "m"; an empty or
            // whitespace-only value throws ArgumentOutOfRangeException, which is then rewrapped.
            newEmployee.EmployeeExtension.Sex = request.Employee.Sex.Trim()[..1]; // Sex
            // An id that is not a defined MaritalStatusEnum member falls back to the enum's 0
            // value instead of failing.
            newEmployee.EmployeeExtension.MaritalStatus = Enum.IsDefined(typeof(MaritalStatusEnum), request.Employee.MaritalStatusId)
                ? (MaritalStatusEnum)request.Employee.MaritalStatusId
                : (MaritalStatusEnum)0;
            newEmployee.EmployeeExtension.PersonalContactInfo = new() // Personal Contact info
            {
                CellPhone = request.Employee.PersonalContactInfo.CellPhone?.Trim(),
                Email = request.Employee.PersonalContactInfo.Email?.Trim()
            };
            newEmployee.EmployeeExtension.SocialSecurityNumber = request.Employee.SocialSecurityNumber?.Trim(); // SS
            newEmployee.EmployeeExtension.RFC = request.Employee.RFC?.Trim(); // Rfc
            newEmployee.EmployeeExtension.CURP = request.Employee.CURP?.Trim(); // CURP
            newEmployee.EmployeeExtension.Studies = request.Employee.Studies?.Trim(); // Studies
            newEmployee.EmployeeExtension.Allergies = request.Employee.Allergies?.Trim(); // Allergies
            newEmployee.EmployeeExtension.Ailments = request.Employee.Ailments?.Trim(); // Ailments
            newEmployee.EmployeeExtension.IdRH = request.Employee.IdRH; // IdRH
            newEmployee.EmployeeExtension.CurrencyType = currencyType; // CurrencyTypeId
            newEmployee.EmployeeExtension.EntryDate = request.Employee.EntryDate.Date; // EntryDate
            newEmployee.EmployeeExtension.PayrollMoveDate = request.Employee.PayrollMoveDate?.Date; // PayrollMoveDate
            newEmployee.EmployeeExtension.Location = request.Employee.Location?.Trim(); // Location
            // These three casts have no IsDefined check, so any integer id is stored as the raw
            // enum value.
            newEmployee.EmployeeExtension.ResponsiveComputer = (ResponsiveLetterEnum)request.Employee.ResponsiveComputerId; // ResponsiveComputerId
            newEmployee.TelnelorContactInfo = new() // Contact info
            {
                CellPhone = request.Employee.TelnelorContactInfo.CellPhone?.Trim(),
                Email = request.Employee.TelnelorContactInfo.Email?.Trim()
            };
            newEmployee.EmployeeExtension.TemporalEmail = request.Employee.TemporalEmail?.Trim(); // TemporalEmail
            newEmployee.EmployeeExtension.IMEICel = request.Employee.IMEICel?.Trim(); // IMEICel
            newEmployee.EmployeeExtension.ResponsiveCel = (ResponsiveLetterEnum)request.Employee.ResponsiveCelId; // ResponsiveCelId
            newEmployee.EmployeeExtension.ResponsiveProtectionKit = (ResponsiveLetterEnum)request.Employee.ResponsiveProtectionKitId; // ResponsiveProtectionKitId
            newEmployee.EmployeeExtension.SavingFund = request.Employee.SavingFund?.Trim(); // SavingFund
            newEmployee.EmployeeExtension.ContractDue = request.Employee.ContractDue?.Date; // ContractDue
            newEmployee.EmployeeExtension.FuelCard = request.Employee.FuelCard?.Trim(); // FuelCard
            newEmployee.EmployeeExtension.RiskImss = request.Employee.RiskImss?.Trim(); // RiskImss
            newEmployee.EmployeeExtension.RiskSyndicate = request.Employee.RiskSyndicate?.Trim(); // RiskSyndicate
            // Without an Address in the request, the street-level fields stay unset on the empty
            // Address created with the extension.
            if (request.Employee.Address != null)
            {
                newEmployee.EmployeeExtension.Address.Street = request.Employee.Address.Street?.Trim(); // Street
                newEmployee.EmployeeExtension.Address.Ext = request.Employee.Address.Ext?.Trim(); // Ext
                newEmployee.EmployeeExtension.Address.Int = request.Employee.Address.Int?.Trim(); // Int
                newEmployee.EmployeeExtension.Address.District = request.Employee.Address.District?.Trim(); // District
                newEmployee.EmployeeExtension.Address.City = request.Employee.Address.City?.Trim(); // City
                newEmployee.EmployeeExtension.Address.State = request.Employee.Address.State?.Trim(); // State
                newEmployee.EmployeeExtension.Address.ZipCode = request.Employee.Address.ZipCode?.Trim(); // ZipCode
            }
            newEmployee.EmployeeExtension.FirstEmergencyContactName = request.Employee.FirstEmergencyContactName?.Trim(); // FirstEmergencyContactName
            newEmployee.EmployeeExtension.FirstEmergencyContactRelationship = request.Employee.FirstEmergencyContactRelationship?.Trim(); // FirstEmergencyContactRelationship
            newEmployee.EmployeeExtension.FirstEmergencyContactPhone = request.Employee.FirstEmergencyContactPhone?.Trim(); // FirstEmergencyContactPhone
            newEmployee.EmployeeExtension.SecondEmergencyContactName = request.Employee.SecondEmergencyContactName?.Trim(); // SecondEmergencyContactName
            newEmployee.EmployeeExtension.SecondEmergencyContactRelationship = request.Employee.SecondEmergencyContactRelationship?.Trim(); // SecondEmergencyContactRelationship
            newEmployee.EmployeeExtension.SecondEmergencyContactPhone = request.Employee.SecondEmergencyContactPhone?.Trim(); // SecondEmergencyContactPhone
            newEmployee.EmployeeExtension.ThirdEmergencyContactName = request.Employee.ThirdEmergencyContactName?.Trim(); // ThirdEmergencyContactName
            newEmployee.EmployeeExtension.ThirdEmergencyContactRelationship = request.Employee.ThirdEmergencyContactRelationship?.Trim(); // ThirdEmergencyContactRelationship
            newEmployee.EmployeeExtension.ThirdEmergencyContactPhone = request.Employee.ThirdEmergencyContactPhone?.Trim(); // ThirdEmergencyContactPhone
            newEmployee.EmployeeExtension.Nationality = request.Employee.Nationality?.Trim(); // Nationality
            newEmployee.EmployeeExtension.PlaceOfBirth = request.Employee.PlaceOfBirth?.Trim(); // PlaceOfBirth
            newEmployee.EmployeeExtension.InterbankAccount = request.Employee.InterbankAccount?.Trim(); // InterbankAccount
            // Stays false for users without one of the three higher profiles even when the request
            // asks for an account, matching the skipped block at 155.
            newEmployee.HasUserAccount = canUpdateDifferentialScheme && request.Employee.HasUserAccount; // HasUserAccount



            // Al final para permitir los Create!
            newEmployee.Status = EmployeeStatusEnum.Draft; // a new employee starts as Draft (being hired), the only status EmployeeDeleteInteractor accepts


            // *** Create ***
            await _repository.Create(newEmployee);
            // Saving before notifying lets the supply-log request read newEmployee.Id. The save is
            // not given the cancellation token, while both mediator calls are.
            await _unitOfWork.SaveChangesAsync();

            // Notificar
            await _mediator.Publish(new EmployeeCreateEvent(newEmployee, loggedUser.Employee.FullName), cancellationToken);
            // A supply-log entry is created only when a computer supplier was chosen, recording
            // its Description and the requesting user's id.
            if (newEmployee.EmployeeExtension.ComputerSupplier != null)
                await _mediator.Send(new EmployeeComputerSupplyLogCreateInputPort(newEmployee.Id, newEmployee.EmployeeExtension.ComputerSupplier.Description, request.LoggedUserId), cancellationToken);

            // *** Llamar el output port ***
            request.OutputPort.Handle(newEmployee);
        }
        catch (Exception ex)
        {
            // Every failure, including the specific validation GeneralExceptions thrown above,
            // leaves as this one generic error, with the original message passed as the second
            // argument.
            throw new GeneralException("Error al registrar el colaborador", ex.Message);
        }
    }
}
