/*
 * Updates an existing employee from a request. It loads the non-deleted employee with its
 * extension, user account and profiles, then checks that the logged-in user holds one of the
 * allowed profile short names. Each changed catalog reference is looked up against non-deleted or
 * active records before its id is copied onto the entity. Depending on the caller's profiles, it
 * also creates or removes the user account and its main and extra profiles. It then overwrites the
 * personal, contact, address and emergency fields with trimmed request values. After saving
 * through the unit of work and clearing tracking, it publishes an update event and, when a new
 * computer supplier was set, sends a supply log request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeComputerSupplyLogUseCases.Requests;
using UseCases.EmployeeUseCases.Notifications;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler with no response value. All its state lives in the three injected services,
    /// so each call to Handle works only with its own locals.
    /// </summary>
    public class EmployeeUpdateInteractor : AsyncRequestHandler<EmployeeUpdateInputPort>
    {
        /// <summary>
        /// Used for every lookup and for the final Update. Each query adds its own Deleted or
        /// Active filter.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        /// <summary>
        /// Commits the tracked changes and then clears tracking.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Used only after saving, to publish the update event and to send the supply log request.
        /// </summary>
        private readonly IMediator _mediator;

        public EmployeeUpdateInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        // se realizan kas mismas validaciones que en el caso de insercion
        protected override async Task Handle(EmployeeUpdateInputPort request, CancellationToken cancellationToken)
        {
            // Everything runs inside this try, so validation errors such as
            // InvalidOperationException or GeneralException reach the caller as one
            // GeneralException with a fixed message, with the original message passed as the
            // second argument.
            try
            {
                // obtenemos registro
                Employee? instance = await _repository.SingleOrDefault<Employee>(e => e.Id == request.Employee.Id && e.Status != EmployeeStatusEnum.Deleted,
                    new IncludeSpecificationBase<Employee>(p => p.UserAccount),
                    new IncludeSpecificationBase<Employee>
                    {
                        Include = x => x.EmployeeExtension,
                        ThenIncludes = { x => (x as EmployeeExtension).BusinessUnit }
                    },
                    new IncludeSpecificationBase<Employee>
                    {
                        Include = x => x.EmployeeExtension,
                        ThenIncludes = { x => (x as EmployeeExtension).TelnelorUnit }
                    },
                    new IncludeSpecificationBase<Employee>
                    {
                        Include = x => x.EmployeeExtension,
                        ThenIncludes = { x => (x as EmployeeExtension).EmployeeJobTitle }
                    },
                    new IncludeSpecificationBase<Employee>
                    {
                        Include = x => x.EmployeeExtension,
                        ThenIncludes = { x => (x as EmployeeExtension).CurrencyType }
                    },
                    new IncludeSpecificationBase<Employee>(x => x.UserAccount),
                    new IncludeSpecificationBase<Employee>(x => x.Profile),
                    new IncludeSpecificationBase<Employee>
                    {
                        Include = x => x.ExtraProfiles,
                        ThenIncludes = { x => (x as EmployeeExtraProfile).Profile }
                    });

                // A missing or Deleted employee stops the update before anything is changed.
                if (instance == null)
                    throw new InvalidOperationException("El registro no existe");

                // An empty address is created when none exists, so the country and address
                // assignments below can write to it directly; this new address is saved even if
                // the request carries none.
                if (instance.EmployeeExtension.Address == null) instance.EmployeeExtension.Address = new();

                // validaciones con base al usuario loggeado
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = x => x.Employee,
                        ThenIncludes = { x => (x as Employee).Profile }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = x => x.Employee,
                        ThenIncludes =
                        {
                            x => (x as Employee).ExtraProfiles,
                            x => (x as EmployeeExtraProfile).Profile
                        }
                    });

                // After this check, the next lines read loggedUser.Employee.Profile and
                // ExtraProfiles directly, so the user is expected to have an employee with a main
                // profile.
                if (loggedUser == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // Permissions look at the main profile and every extra profile together, as one
                // list of short names.
                var userProfiles = new List<string>
                {
                    loggedUser.Employee.Profile.ShortName
                };

                userProfiles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // The operation is allowed when at least one name in the list is one of the four
                // listed. For example, ["RHBP"] passes, while a list with none of the four names
                // is rejected.
                if (userProfiles.All(r => r is not ("Admin" or "NORVATEC_RH_Coord" or "NORVATEC_Admin_Manager" or "RHBP")))
                    throw new GeneralException("El usuario no tiene permiso para realizar la operación");

                // This is true only when none of the first three names is present, that is, when
                // the caller passed the check above only through "RHBP". For example, ["RHBP"]
                // gives true and ["RHBP","Admin"] gives false. When true, currency can change only
                // for Draft employees, and both user-account blocks below are skipped.
                var isUserFromRH = userProfiles.All(r => r is not ("Admin" or "NORVATEC_RH_Coord" or "NORVATEC_Admin_Manager"));

                // tipo de moneda
                if ((!isUserFromRH || instance.Status == EmployeeStatusEnum.Draft) && instance.EmployeeExtension.CurrencyTypeId != request.Employee.CurrencyTypeId)
                {
                    // The currency is looked up only when the requested id differs from the stored
                    // one and the caller or status condition above allows the change.
                    var currencyType = await _repository.SingleOrDefault<CurrencyType>(t => t.Id == request.Employee.CurrencyTypeId && t.Status != GeneralStatusEnum.Deleted);

                    if (currencyType == null)
                        throw new GeneralException("El tipo de moneda no es válido");

                    instance.EmployeeExtension.CurrencyTypeId = currencyType.Id;
                }

                // nomina de telnelor
                var telnelorUnitSearch = await _repository.Search<TelnelorUnit>(t => t.Status == GeneralStatusEnum.Active);

                // esquemas
                if (telnelorUnitSearch == null || telnelorUnitSearch.All(p => p.Id != request.Employee.TelnelorUnitId))
                    throw new GeneralException("El esquema no es válido");

                // First cannot fail here because the check above guarantees a matching active
                // unit.
                instance.EmployeeExtension.TelnelorUnitId = telnelorUnitSearch.First(p => p.Id == request.Employee.TelnelorUnitId).Id;

                // The differential scheme is optional. A null or 0 id skips validation, and any
                // other id must be among the same active units.
                if (request.Employee.DifferentialSchemeId != 0 && request.Employee.DifferentialSchemeId != null &&
                    telnelorUnitSearch.All(p => p.Id != request.Employee.DifferentialSchemeId))
                    throw new GeneralException("El esquema diferencial no es válido");

                // After the check above, only a null or 0 id can miss the active list, and
                // FirstOrDefault then stores null.
                instance.EmployeeExtension.DifferentialSchemeId = telnelorUnitSearch.FirstOrDefault(p => p.Id == request.Employee.DifferentialSchemeId)?.Id;

                // unidad de negocio
                var hasChangedBusinessUnit = false;
                // The flag is set only on this path, and it is passed to the update event after
                // saving.
                if (request.Employee.BusinessUnitId != instance.EmployeeExtension.BusinessUnitId)
                {
                    hasChangedBusinessUnit = true;

                    // A new business unit must exist and not be Deleted; otherwise the whole
                    // update is aborted.
                    var businessUnit = await _repository.SingleOrDefault<TelnelorBusinessUnit>(t => t.Id == request.Employee.BusinessUnitId && t.Status != GeneralStatusEnum.Deleted);

                    if (businessUnit == null)
                        throw new GeneralException("La unidad de negocio no es válida");

                    instance.EmployeeExtension.BusinessUnitId = businessUnit.Id;
                }

                // título
                if (request.Employee.EmployeeJobTitleId != instance.EmployeeExtension.EmployeeJobTitleId)
                {
                    // The job title is validated only when it changes, so an unchanged id is not
                    // checked again.
                    var employeeJobTitle = await _repository.SingleOrDefault<EmployeeJobTitle>(t => t.Id == request.Employee.EmployeeJobTitleId && t.Status != GeneralStatusEnum.Deleted);

                    if (employeeJobTitle == null)
                        throw new GeneralException("El título del colaborador no es válido");

                    instance.EmployeeExtension.EmployeeJobTitleId = employeeJobTitle.Id;
                }

                // puesto
                if (request.Employee.EmployeeJobLevelId != instance.EmployeeExtension.EmployeeJobLevelId)
                {
                    // A job level of 0 means "none" and clears the stored value to null instead of
                    // looking it up.
                    if (request.Employee.EmployeeJobLevelId != 0)
                    {
                        var employeeJobLevel = await _repository.SingleOrDefault<EmployeeJobLevel>(t => t.Id == request.Employee.EmployeeJobLevelId && t.Status != GeneralStatusEnum.Deleted);

                        if (employeeJobLevel == null)
                            throw new GeneralException("El puesto del colaborador no existe");

                        instance.EmployeeExtension.EmployeeJobLevelId = employeeJobLevel.Id;
                    }
                    else
                        instance.EmployeeExtension.EmployeeJobLevelId = null;
                }

                // proveedor de computadoras
                ComputerSupplier? computerSupplier = null;
                // computerSupplier stays null unless a new non-zero supplier is set here. After
                // saving, that local value decides whether a supply log request is sent.
                if (request.Employee.ComputerSupplierId != instance.EmployeeExtension.ComputerSupplierId)
                {
                    if (request.Employee.ComputerSupplierId != null && request.Employee.ComputerSupplierId != 0)
                    {
                        // The ?? 0 only satisfies the nullable comparison, because null has
                        // already been excluded above.
                        computerSupplier = await _repository.SingleOrDefault<ComputerSupplier>(t => t.Id == (request.Employee.ComputerSupplierId ?? 0) && t.Status != GeneralStatusEnum.Deleted);

                        if (computerSupplier == null)
                            throw new GeneralException("El proveedor de la computadora no es válido");

                        instance.EmployeeExtension.ComputerSupplierId = computerSupplier.Id;
                    }
                    else
                        instance.EmployeeExtension.ComputerSupplierId = null;
                }

                // tipo de contratación
                if (request.Employee.ContractTypeId != instance.EmployeeExtension.ContractTypeId)
                {
                    // As with the supplier, a null or 0 contract type clears the stored value, and
                    // any other id must be a non-deleted contract type.
                    if (request.Employee.ContractTypeId != null && request.Employee.ContractTypeId != 0)
                    {
                        var contractType = await _repository.SingleOrDefault<EmployeeContractType>(t => t.Id == (request.Employee.ContractTypeId ?? 0) && t.Status != GeneralStatusEnum.Deleted);

                        if (contractType == null)
                            throw new GeneralException("El tipo de contrato no es válido");

                        instance.EmployeeExtension.ContractTypeId = contractType.Id;
                    }
                    else
                        instance.EmployeeExtension.ContractTypeId = null;
                }

                // beneficios
                if (request.Employee.BenefitId != instance.EmployeeExtension.BenefitId)
                {
                    // The benefit follows the same pattern: null or 0 clears it, and any other id
                    // is looked up.
                    if (request.Employee.BenefitId != null && request.Employee.BenefitId != 0)
                    {
                        var benefit = await _repository.SingleOrDefault<EmployeeBenefit>(t => t.Id == (request.Employee.BenefitId ?? 0) && t.Status != GeneralStatusEnum.Deleted);

                        if (benefit == null)
                            throw new GeneralException("El beneficio no es válido");

                        instance.EmployeeExtension.BenefitId = benefit.Id;
                    }
                    else
                        instance.EmployeeExtension.BenefitId = null;
                }

                // país
                if (request.Employee.Address?.CountryId != instance.EmployeeExtension.Address?.CountryId)
                {
                    // The property pattern matches only a non-null request address whose CountryId
                    // is neither null nor 0. A null request address therefore clears the stored
                    // country.
                    if (request.Employee.Address is { CountryId: not null and not 0 })
                    {
                        var country = await _repository.SingleOrDefault<Country>(t => t.Id == (request.Employee.Address.CountryId ?? 0) && t.Status != GeneralStatusEnum.Deleted);

                        if (country == null)
                            throw new GeneralException("El país no es válido");

                        // The address is non-null here because it was created earlier when it was
                        // missing.
                        instance.EmployeeExtension.Address.CountryId = country.Id;
                    }
                    else
                        instance.EmployeeExtension.Address.CountryId = null;
                }

                // si el usuario se va a actualizar por rh
                if (!isUserFromRH && request.Employee.HasUserAccount)
                {
                    // Username uniqueness is checked only when the name differs from the current
                    // account, and the comparison ignores case by calling ToUpper on both sides.
                    // An employee with no account always gets the check.
                    if (instance.UserAccount?.Username != request.Employee.UserName)
                    {
                        // checamos si ese usuario ya existe
                        var users = await _repository.Search<User>(p => p.Username.ToUpper() == request.Employee.UserName.ToUpper() && p.Status != GeneralStatusEnum.Deleted);

                        if (users.Any())
                            throw new GeneralException("El nombre de usuario ya está en uso, especifique otro nombre de usuario");
                    }

                    // A new account's status follows the employee: Active or TemporalActive gives
                    // Active, and any other status gives Inactive.
                    instance.UserAccount ??= new User
                    {
                        Status = instance.Status is EmployeeStatusEnum.Active or EmployeeStatusEnum.TemporalActive
                            ? GeneralStatusEnum.Active
                            : GeneralStatusEnum.Inactive
                    };

                    // Unlike the catalog lookups, the profile lookup has no Deleted filter, and a
                    // null ProfileId is searched as id 0.
                    if (request.Employee.ProfileId != instance.ProfileId)
                    {
                        var profile = await _repository.SingleOrDefault<Profile>(p => p.Id == (request.Employee.ProfileId ?? 0));

                        if (profile == null)
                            throw new GeneralException("El perfil principal no es válido");

                        instance.ProfileId = profile.Id;
                    }

                    // The username is stored trimmed.
                    if (request.Employee.UserName != instance.UserAccount.Username)
                        instance.UserAccount.Username = request.Employee.UserName?.Trim();

                    // A blank or whitespace password keeps the current one. A new password is
                    // stored as given and expires four months from now, in UTC.
                    if (!string.IsNullOrWhiteSpace(request.Employee.Password))
                    {
                        instance.UserAccount.Password = request.Employee.Password;
                        instance.UserAccount.PasswordExpiryUtc = DateTime.UtcNow.AddMonths(4);
                    }

                    // Extra profiles are rebuilt from the request and replace the whole existing
                    // collection. Each id is looked up one at a time, one unknown id aborts the
                    // update, and a repeated id adds a repeated entry.
                    var extraProfiles = new List<EmployeeExtraProfile>();
                    foreach (var extraProfileId in request.Employee.ExtraProfiles)
                    {
                        var countryAdv = await _repository.SingleOrDefault<Profile>(p => p.Id == extraProfileId);
                        if (countryAdv == null)
                            throw new GeneralException("Existen perfiles adicionales que no son válidos");

                        extraProfiles.Add(new EmployeeExtraProfile
                        {
                            ProfileId = countryAdv.Id
                        });
                    }

                    instance.ExtraProfiles = extraProfiles;
                    // Marks that the employee now has system access, whether the account is new or
                    // existing.
                    instance.HasUserAccount = true;
                }

                // si no tiene acceso al sistema
                if (!isUserFromRH && !request.Employee.HasUserAccount)
                {
                    // Removing access drops the account, the main profile and the extra profiles.
                    instance.HasUserAccount = false;
                    if (instance.UserAccount != null)
                        instance.UserAccount = null;

                    // ProfileId is cleared only when the loaded Profile navigation is not null.
                    if (instance.Profile != null)
                        instance.ProfileId = null;

                    // The null-conditional check allows a null ExtraProfiles collection without
                    // throwing.
                    if (instance.ExtraProfiles?.Any() ?? false)
                        instance.ExtraProfiles.Clear();
                }

                // actualizamos informacion personal
                instance.Name = request.Employee.Name.Trim();
                // FatherLastName, like Name above, is trimmed without a null check, so both are
                // required. A null value throws, and the catch wraps that error.
                instance.FatherLastName = request.Employee.FatherLastName.Trim();
                instance.MotherLastName = request.Employee.MotherLastName?.Trim();
                instance.ShortName = request.Employee.ShortName?.Trim();
                instance.EmployeeExtension.DateOfBirth = request.Employee.DateOfBirth.Date;
                // Only the first character is kept after trimming; for example, " Male" becomes
                // "M". An empty or whitespace value makes Substring throw, and the catch wraps
                // that error.
                instance.EmployeeExtension.Sex = request.Employee.Sex.Trim().Substring(0, 1);
                // An id that is not defined in MaritalStatusEnum is stored as 0. For example, an
                // undefined 99 becomes (MaritalStatusEnum)0.
                instance.EmployeeExtension.MaritalStatus = (MaritalStatusEnum)(Enum.IsDefined(typeof(MaritalStatusEnum), request.Employee.MaritalStatusId) ? request.Employee.MaritalStatusId : 0);
                // The contact info is replaced by a new object rather than edited in place, and
                // the request's PersonalContactInfo must not be null.
                instance.EmployeeExtension.PersonalContactInfo = new ContactInfo
                {
                    CellPhone = request.Employee.PersonalContactInfo.CellPhone?.Trim(),
                    Email = request.Employee.PersonalContactInfo.Email?.Trim()
                };
                instance.EmployeeExtension.SocialSecurityNumber = request.Employee.SocialSecurityNumber?.Trim();
                instance.EmployeeExtension.RFC = request.Employee.RFC?.Trim();
                instance.EmployeeExtension.CURP = request.Employee.CURP?.Trim();
                instance.EmployeeExtension.Studies = request.Employee.Studies?.Trim();
                instance.EmployeeExtension.Allergies = request.Employee.Allergies?.Trim();
                instance.EmployeeExtension.Ailments = request.Employee.Ailments?.Trim();
                // IdRH is copied as given, without trimming.
                instance.EmployeeExtension.IdRH = request.Employee.IdRH;

                // Only the date part is kept, so any time of day in the request is dropped.
                instance.EmployeeExtension.EntryDate = request.Employee.EntryDate.Date;
                instance.EmployeeExtension.PayrollMoveDate = request.Employee.PayrollMoveDate?.Date;
                instance.EmployeeExtension.Location = request.Employee.Location?.Trim();
                // The int is cast directly to ResponsiveLetterEnum with no Enum.IsDefined check,
                // so any number is stored.
                instance.EmployeeExtension.ResponsiveComputer = (ResponsiveLetterEnum)request.Employee.ResponsiveComputerId;
                instance.EmployeeExtension.SavingFund = request.Employee.SavingFund?.Trim();
                instance.EmployeeExtension.RiskImss = request.Employee.RiskImss?.Trim();
                instance.EmployeeExtension.RiskSyndicate = request.Employee.RiskSyndicate?.Trim();
                // Like the personal contact info, the company contact info is replaced as a whole
                // and requires a non-null request object.
                instance.TelnelorContactInfo = new ContactInfo
                {
                    CellPhone = request.Employee.TelnelorContactInfo.CellPhone?.Trim(),
                    Email = request.Employee.TelnelorContactInfo.Email?.Trim()
                };
                instance.EmployeeExtension.TemporalEmail = request.Employee.TemporalEmail?.Trim();
                instance.EmployeeExtension.IMEICel = request.Employee.IMEICel?.Trim();
                // Same direct cast as ResponsiveComputer, with no range check.
                instance.EmployeeExtension.ResponsiveCel = (ResponsiveLetterEnum)request.Employee.ResponsiveCelId;
                instance.EmployeeExtension.ResponsiveProtectionKit = (ResponsiveLetterEnum)request.Employee.ResponsiveProtectionKitId;
                instance.EmployeeExtension.ContractDue = request.Employee.ContractDue?.Date;
                instance.EmployeeExtension.FuelCard = request.Employee.FuelCard?.Trim();

                // When the request has no address, the stored street, city and other address
                // fields keep their current values.
                if (request.Employee.Address != null)
                {
                    instance.EmployeeExtension.Address.Street = request.Employee.Address.Street?.Trim();
                    instance.EmployeeExtension.Address.Ext = request.Employee.Address.Ext?.Trim();
                    instance.EmployeeExtension.Address.Int = request.Employee.Address.Int?.Trim();
                    instance.EmployeeExtension.Address.District = request.Employee.Address.District?.Trim();
                    instance.EmployeeExtension.Address.City = request.Employee.Address.City?.Trim();
                    instance.EmployeeExtension.Address.State = request.Employee.Address.State?.Trim();
                    instance.EmployeeExtension.Address.ZipCode = request.Employee.Address.ZipCode?.Trim();
                }

                // Optional text fields are trimmed, and a null value is stored as null.
                instance.EmployeeExtension.FirstEmergencyContactName = request.Employee.FirstEmergencyContactName?.Trim();
                instance.EmployeeExtension.FirstEmergencyContactRelationship = request.Employee.FirstEmergencyContactRelationship?.Trim();
                instance.EmployeeExtension.FirstEmergencyContactPhone = request.Employee.FirstEmergencyContactPhone?.Trim();
                instance.EmployeeExtension.SecondEmergencyContactName = request.Employee.SecondEmergencyContactName?.Trim();
                instance.EmployeeExtension.SecondEmergencyContactRelationship = request.Employee.SecondEmergencyContactRelationship?.Trim();
                instance.EmployeeExtension.SecondEmergencyContactPhone = request.Employee.SecondEmergencyContactPhone?.Trim();
                instance.EmployeeExtension.ThirdEmergencyContactName = request.Employee.ThirdEmergencyContactName?.Trim();
                instance.EmployeeExtension.ThirdEmergencyContactRelationship = request.Employee.ThirdEmergencyContactRelationship?.Trim();
                instance.EmployeeExtension.ThirdEmergencyContactPhone = request.Employee.ThirdEmergencyContactPhone?.Trim();
                instance.EmployeeExtension.Nationality = request.Employee.Nationality?.Trim();
                instance.EmployeeExtension.PlaceOfBirth = request.Employee.PlaceOfBirth?.Trim();
                instance.EmployeeExtension.InterbankAccount = request.Employee.InterbankAccount?.Trim();

                // This single save commits every change made above.
                _repository.Update(instance);
                await _unitOfWork.SaveChangesAsync();
                // Tracking is cleared after the save, so the event handlers and the supply log
                // request start with no entities tracked.
                _unitOfWork.ClearTracking();

                // Runs only after a successful save. The event carries the saved employee, the
                // logged user's full name and whether the business unit changed. A failure here or
                // in the send below still reaches the catch after the data is already committed.
                await _mediator.Publish(new EmployeeUpdateEvent(instance, loggedUser.Employee.FullName, hasChangedBusinessUnit), cancellationToken);
                // The log entry records the supplier's Description and the logged user id only
                // when a new non-zero supplier was validated above.
                if (computerSupplier != null)
                    await _mediator.Send(new EmployeeComputerSupplyLogCreateInputPort(instance.Id, computerSupplier.Description, request.LoggedUserId), cancellationToken);
            }
            catch (Exception exception)
            {
                // Every exception, whether a validation failure, a lookup error or a save error,
                // leaves as a GeneralException with the same message and the inner exception's
                // text.
                throw new GeneralException("Error al actualizar el registro", exception.Message);
            }
        }
    }
}
