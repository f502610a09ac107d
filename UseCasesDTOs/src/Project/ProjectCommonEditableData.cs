/*
 * Gathers the project fields that ProjectCreateData inherits: accounting and client identity with
 * five contacts, the project's name, region and location, its dates, classification ids, money
 * figures, terms, and a nested operational-data object.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.Project
{
    public class ProjectCommonEditableData
    {
        public string AccountingId { get; set; }
        public int ClientId { get; set; }
        public FullContact ClientContact { get; set; }
        public FullContact PaymentContact { get; set; }
        public FullContact LegalContact { get; set; }
        public FullContact ConfidentialContact { get; set; }
        public FullContact InvoiceDeliveryContact { get; set; }

        public string ProjectName { get; set; }
        public int RegionId { get; set; }
        public Address Location { get; set; }

        /// <summary>
        /// Neither date is checked against the other here, and unset values stay at
        /// DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EstimatedEndDate { get; set; }

        public int ProjectTypeId { get; set; }
        /// <summary>
        /// The procurement type is a byte, while the other catalog ids are ints.
        /// </summary>
        public byte ProjectProcurementType { get; set; }
        public int AssignmentId { get; set; }
        /// <summary>
        /// Referral is a bool here, but ProjectGeneralReportDto carries it as a string.
        /// </summary>
        public bool Referral { get; set; }
        public string Broker { get; set; }
        public decimal BrokerPercentage { get; set; }
        public int SquareMeters { get; set; }
        public decimal HardCosts { get; set; }
        public decimal SoftCosts { get; set; }
        public string NameWd { get; set; }
        public string Notes { get; set; }
        public short ClientPaymentTerms { get; set; }
        public string ClientAcceptanceBy { get; set; }
        public int CurrencyTypeId { get; set; }
        public int ProjectDeliveryId { get; set; }
        public int RealEstateTypeId { get; set; }
        /// <summary>
        /// DateAwarded is the only nullable date in this class, so an award that has not happened
        /// yet can be told apart from a real date.
        /// </summary>
        public DateTime? DateAwarded { get; set; }
        public int PrincipalOrAdvisoryAgencyId { get; set; }
        /// <summary>
        /// OperationalData starts as an empty object, so nested fields can be read without a null
        /// check unless null is assigned.
        /// </summary>
        public ProjectOperationalDataDto OperationalData { get; set; } = new();
    }
}
