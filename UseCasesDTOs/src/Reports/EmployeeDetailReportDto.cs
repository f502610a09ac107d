/*
 * Flat report row where every field is a string, the date of birth included.
 */
namespace UseCasesDTOs.Reports
{
    /// <summary>
    /// Report row with the personal details of one employee, text already upper-cased.
    /// </summary>
    public class EmployeeDetailReportDto
    {
        public string Name { get; set; }
        public string FatherLastName { get; set; }
        public string MotherLastName { get; set; }
        /// <summary>
        /// Holds the birth date as already formatted text; its format is set by whoever fills the
        /// row.
        /// </summary>
        public string DateOfBirth { get; set; }
        public string CityOfBirth { get; set; }
        public string Nationality { get; set; }
        public string Sex { get; set; }
        public string MaritalStatus { get; set; }
        /// <summary>
        /// Nss, Rfc and Curp are plain strings with no format check here; ParseRFC elsewhere checks
        /// the form of an RFC.
        /// </summary>
        public string Nss { get; set; }
        public string Rfc { get; set; }
        public string Curp { get; set; }
        public string Studies { get; set; }
        public string Allergies { get; set; }
        public string Sickness { get; set; }
        public string Status { get; set; }
        public string Scheme { get; set; }
        public string BusinessUnit { get; set; }
    }
}
