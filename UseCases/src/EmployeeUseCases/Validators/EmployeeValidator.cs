/*
 * Declares FluentValidation rules for an employee's editable data. Every rule is registered once
 * in the constructor, and the library runs them each time an instance is validated, collecting all
 * failures with Spanish messages. Most fields get required and maximum-length checks. Nested
 * objects such as the personal contact info and the address are checked only after a NotNull rule
 * on the parent passes, through DependentRules, so their property lambdas never dereference null.
 * Stricter RFC, NSS and CURP rules apply when the address country id is 1, and account rules apply
 * only when HasUserAccount is true.
 */
using FluentValidation;
using UseCases._Common.Utils;
using UseCasesDTOs._Common;
using UseCasesDTOs.Employee;

namespace UseCases.EmployeeUseCases.Validators
{
	public class EmployeeValidator : AbstractValidator<EmployeeCommonEditableData>
    {
        public EmployeeValidator()
        {
			#region COMMON

			// Cascade Stop ends this rule at its first failure, so an empty name yields only the
			// "must specify" message and the length check is never reached.
			RuleFor(e => e.Name)
				.Cascade(CascadeMode.Stop)
				.NotEmpty()
				.WithMessage("Debe especificar el nombre")
				.MaximumLength(150)
				.WithMessage("El nombre no puede exceder 150 caracteres");

			RuleFor(e => e.FatherLastName)
				.Cascade(CascadeMode.Stop)
				.NotEmpty()
					.WithMessage("Debe especificar el apellido paterno")
				.MaximumLength(150)
					.WithMessage("El apellido paterno no puede exceder 150 caracteres");

			// With only an upper bound, an empty mother's last name passes, so the field is
			// optional.
			RuleFor(e => e.MotherLastName)
				.MaximumLength(150)
					.WithMessage("El apellido materno no puede exceder 150 caracteres");

			// A blank or whitespace-only short name skips the rule entirely, so only a non-blank
			// value is length-checked.
			When(e => !string.IsNullOrWhiteSpace(e.ShortName), () =>
			{
				RuleFor(e => e.ShortName)
					.MaximumLength(150)
						.WithMessage("El nombre corto no puede exceder de 150 caracteres");
			});

			// The type's default value has year 1, so an unset birth date fails here and reports
			// as missing. Any year above 1900 passes; a date in 1900 itself fails.
			RuleFor(e => e.DateOfBirth)
				.Must(d => d.Year > 1900)
				.WithMessage("Debe especificar la fecha de nacimiento");

			RuleFor(e => e.Sex)
				.Cascade(CascadeMode.Stop)
				.NotEmpty()
					.WithMessage("Debe especificar el sexo");

			// The child rules below sit inside DependentRules and run only when this NotNull
			// passes. A missing contact object therefore produces only this one message and never
			// reaches the CellPhone or Email lambdas.
			RuleFor(e => e.PersonalContactInfo)
				.NotNull()
				.WithMessage("Debe especificar el celular personal")
				.DependentRules(() =>
				{
					RuleFor(e => e.PersonalContactInfo.CellPhone)
						.NotEmpty()
							.WithMessage("Debe especificar el celular personal");

					// Without Cascade Stop, an over-long invalid e-mail can report both the length
					// message and the format message.
					When(e => !string.IsNullOrWhiteSpace(e.PersonalContactInfo.Email), () =>
					{
						RuleFor(e => e.PersonalContactInfo.Email)
							.MaximumLength(50).WithMessage("El correo personal no puede exceder de 50 caracteres")
							.EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible).WithMessage("El correo personal no es válido");
					});
				});

			// This rule always runs. The country-specific RFC rule further down adds to it rather
			// than replacing it, so one RFC can collect errors from both rules.
			RuleFor(e => e.RFC)
				.Cascade(CascadeMode.Stop)
				.NotEmpty()
					.WithMessage("Debe especificar el RFC/(Id Extranjero)")
				.MaximumLength(13)
					.WithMessage("El RFC no puede exceder de 13 caracteres");

            RuleFor(e => e.SocialSecurityNumber)
				.MaximumLength(50)
				.WithMessage("El NSS no puede exceder de 50 caracteres");

            // As with the contact info, a null address reports only the country message, and every
            // Address.* rule below is skipped.
            RuleFor(e => e.Address)
				.NotNull()
					.WithMessage("Debe especificar el país del colaborador")
				.DependentRules(() =>
				{
					// NotNull catches a missing country, and GreaterThan rejects zero and negative
					// ids with the same message.
					RuleFor(e => e.Address.CountryId)
						.NotNull()
							.WithMessage("Debe especificar el país del colaborador")
						.GreaterThan(0)
							.WithMessage("Debe especificar el país del colaborador");

					RuleFor(e => e.Address.Street)
						.MaximumLength(150)
							.WithMessage("La calle de la dirección no puede exceder de 150 caracteres");

					RuleFor(e => e.Address.Ext)
						.MaximumLength(50)
							.WithMessage("El exterior de la dirección no puede exceder de 50 caracteres");

					RuleFor(e => e.Address.Int)
						.MaximumLength(50)
							.WithMessage("El interior de la dirección no puede exceder de 50 caracteres");

					RuleFor(e => e.Address.District)
						.MaximumLength(150)
							.WithMessage("La colonia no puede exceder de 150 caracteres");

					RuleFor(e => e.Address.City)
						.MaximumLength(150)
							.WithMessage("La ciudad de la dirección no puede exceder de 150 caracteres");

					RuleFor(e => e.Address.State)
						.MaximumLength(150)
							.WithMessage("El estado de la dirección no puede exceder de 150 caracteres");

					RuleFor(e => e.Address.ZipCode)
						.MaximumLength(10)
							.WithMessage("El código postal de la dirección no puede exceder de 10 caracteres");

					// GetValueOrDefault turns a null country id into 0, which fails this test;
					// this block needs CountryId to equal exactly 1.
					When(e => e.Address.CountryId.GetValueOrDefault() == 1, () =>
					{
						// Under country 1 the RFC must be 12 or 13 characters and pass
						// ParseRFC.IsValidRFC. The format check runs only after the length check
						// passes. An empty RFC fails here as well as in the common rule.
						RuleFor(e => e.RFC)
							.Cascade(CascadeMode.Stop)
							.Length(12, 13)
							.WithMessage("RFC inválido. No cumple con el formato")
							.Must(ParseRFC.IsValidRFC)
								.WithMessage("RFC inválido. No cumple con el formato");

						// The NSS becomes mandatory and must be exactly 11 characters. The common
						// 50-character rule still runs alongside this one.
						RuleFor(e => e.SocialSecurityNumber)
							.Cascade(CascadeMode.Stop)
							.NotEmpty()
								.WithMessage("Debe especificar el NSS")
							.Length(11)
							.WithMessage("El NSS no es válido");

						// CURP is checked only under country 1 and must then be present and
						// exactly 18 characters; for other countries no rule touches it.
						RuleFor(e => e.CURP)
							.Cascade(CascadeMode.Stop)
							.NotEmpty()
								.WithMessage("Debe especificar el CURP")
							.Length(18)
							.WithMessage("El CURP tiene que ser 18 caracteres");
					});
				});

			RuleFor(e => e.IdRH)
				.NotEmpty()
					.WithMessage("Debe especificar el identificador de RH");

			// A value of 0, such as an unset int, fails. This also holds for BusinessUnitId and
			// EmployeeJobTitleId below.
			RuleFor(e => e.TelnelorUnitId)
				.GreaterThan(0)
					.WithMessage("Debe especificar el esquema");

			RuleFor(e => e.BusinessUnitId)
				.GreaterThan(0)
					.WithMessage("Debe especificar la unidad de negocio");

			RuleFor(e => e.EntryDate)
				.Must(d => d.Year > 1900)
					.WithMessage("Debe especificar la fecha de ingreso");

			// The date is checked only when present, so a null payroll move date is accepted. A
			// present date must have a year above 1900.
			When(e => e.PayrollMoveDate != null, () =>
			{
				RuleFor(e => e.PayrollMoveDate)
				   .Must(d => d == null ? false : d.GetValueOrDefault().Year > 1900)
				   .WithMessage("La fecha de movimiento de nómina Fabrikam no es válida");
			});

			RuleFor(e => e.Location)
				.Cascade(CascadeMode.Stop)
				.NotEmpty()
					.WithMessage("Debe especificar la ubicación del colaborador")
				.MaximumLength(150)
					.WithMessage("La ubicación no puede exceder de 150 caracteres");

			RuleFor(e => e.EmployeeJobTitleId)
				.GreaterThan(0)
					.WithMessage("Debe especificar el título del colaborador");

			RuleFor(e => e.IMEICel)
				.MaximumLength(50)
					.WithMessage("El IMEI no puede exceder de 50 caracteres");

			// This e-mail is required. Cascade Stop reports only the first of the empty, length
			// and format failures.
			RuleFor(e => e.TemporalEmail)
				.Cascade(CascadeMode.Stop)
				.NotEmpty()
					.WithMessage("Debe especificar el correo institucional temporal")
				.MaximumLength(50)
					.WithMessage("El correo institucional temporal no puede exceder de 50 caracteres")
				.EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible)
					.WithMessage("El correo institucional temporal no es válido");

			// TelnelorContactInfo is optional, unlike PersonalContactInfo. When it is absent, its
			// e-mail and phone are skipped with no error. The outer When guards the inner null
			// dereferences.
			When(e => e.TelnelorContactInfo != null, () =>
			{
				// A blank official e-mail is skipped; a non-blank one is checked for length and
				// then format.
				When(e => !string.IsNullOrWhiteSpace(e.TelnelorContactInfo.Email), () =>
				{
					RuleFor(e => e.TelnelorContactInfo.Email)
						.Cascade(CascadeMode.Stop)
						.MaximumLength(50)
							.WithMessage("El correo institucional oficial no puede exceder de 50 caracteres")
						.EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible)
							.WithMessage("El correo institucional oficial no es válido");
				});

				// The official cellphone has no required check, so an empty or missing value
				// passes.
				RuleFor(e => e.TelnelorContactInfo.CellPhone)
					.MaximumLength(15)
						.WithMessage("El celular institucional no puede exceder de 15 caracteres");

			});

			// Same pattern as the payroll date: a null due date is accepted, and a present one
			// must have a year above 1900.
			When(e => e.ContractDue != null, () =>
			{
				RuleFor(e => e.ContractDue)
				   .Must(d => d == null ? false : d.GetValueOrDefault().Year > 1900)
				   .WithMessage("La fecha vencimiento del contrato del colaborador no es válida");
			});

			RuleFor(e => e.FuelCard)
				.MaximumLength(50)
					.WithMessage("La tarjeta de gasolina no puede exceder de 50 caracteres");

			RuleFor(e => e.SavingFund)
				.MaximumLength(50)
					.WithMessage("El fondo de ahorro no puede exceder de 50 caracteres");

			// The first emergency contact's name, relationship and phone are required. The second
			// and third contacts below only have length limits.
			RuleFor(e => e.FirstEmergencyContactName)
				.Cascade(CascadeMode.Stop)
				.NotEmpty()
					.WithMessage("Debe especificar el nombre del 1er contacto de emergencia")
				.MaximumLength(150)
					.WithMessage("El nombre del primer contacto de emergencia no puede exceder de 150 caracteres");

			RuleFor(e => e.FirstEmergencyContactRelationship)
				.Cascade(CascadeMode.Stop)
				.NotEmpty()
					.WithMessage("Debe especificar el parentezco del primer contacto de emergencia")
				.MaximumLength(150)
					.WithMessage("La relación del primer contacto de emergencia no puede exceder de 150 caracteres");

			RuleFor(e => e.FirstEmergencyContactPhone)
				.Cascade(CascadeMode.Stop)
				.NotEmpty()
					.WithMessage("Debe especificar el teléfono del primer contacto de emergencia")
				.MaximumLength(150)
					.WithMessage("El teléfono del primer contacto de emergencia no puede exceder de 150 caracteres");

			RuleFor(e => e.SecondEmergencyContactName)
				.MaximumLength(150)
					.WithMessage("El nombre del segundo contacto de emergencia no puede exceder de 150 caracteres");

			RuleFor(e => e.SecondEmergencyContactRelationship)
				.MaximumLength(150)
					.WithMessage("La relación del segundo contacto de emergencia no puede exceder de 150 caracteres");

			RuleFor(e => e.SecondEmergencyContactPhone)
				.MaximumLength(150)
					.WithMessage("El teléfono del segundo contacto de emergencia no puede exceder de 150 caracteres");

			RuleFor(e => e.ThirdEmergencyContactName)
				.MaximumLength(150)
					.WithMessage("El nombre del tercer contacto de emergencia no puede exceder de 150 caracteres");

			RuleFor(e => e.ThirdEmergencyContactRelationship)
				.MaximumLength(150)
					.WithMessage("La relación del tercer contacto de emergencia no puede exceder de 150 caracteres");

			RuleFor(e => e.ThirdEmergencyContactPhone)
				.MaximumLength(150)
					.WithMessage("El teléfono del tercer contacto de emergencia no puede exceder de 150 caracteres");

			#endregion

			// The account rules sit outside the common region and apply only when HasUserAccount
			// is true; otherwise UserName and ProfileId are not checked at all.
			When(e => e.HasUserAccount, () =>
			{
				RuleFor(e => e.UserName)
					.Cascade(CascadeMode.Stop)
					.NotEmpty()
						.WithMessage("Debe especificar el nombre de usuario de la cuenta de sistema")
					.MaximumLength(50)
						.WithMessage("El nombre de usuario no puede exceder de 50 caracteres");

				// A profile id of 0 or below fails, so an account must name a main profile.
				RuleFor(e => e.ProfileId)
					.GreaterThan(0)
						.WithMessage("Debe especificar el perfil principal del usuario");
			});
		}
    }
}
