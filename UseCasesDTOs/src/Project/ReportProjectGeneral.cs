/*
 * General project report as one flat record. It combines the client's contact, invoicing and legal
 * contacts, the project address and classification, the legal document status, the schedule, the
 * cost totals and the broker data. MonthlyPaymentList holds the monthly payment rows. Dates and
 * SquareFeet are plain strings, so values pass through already formatted.
 */
using System.Collections.Generic;
using UseCasesDTOs.Project;

namespace UseCasesDTOs.Project
{
    public class ReportProjectGeneral
    {
        public string ClientBusinessName { get; set; }
        public string ClientAddressLine1 { get; set; }
        public string ClientAddressLine2 { get; set; }
        public string ContactClientPhone { get; set; }
        public string ContactClientInvoicePhone { get; set; }
        public string ClientType { get; set; }
        public string ContactClientName { get; set; }
        public string ContactClientEmail { get; set; }
        public string ContactClientInvoiceName { get; set; }
        public string ContactClientInvoiceEmail { get; set; }
        public string ContactClientLegalName { get; set; }
        public string ContactClientLegalEmail { get; set; }
        public string Assignment { get; set; }
        public string ProjectName { get; set; }
        public string ProjectAddressStreet { get; set; }
        public string ProjectAddressExtInt { get; set; }
        public string ProjectAddressCity { get; set; }
        public string ProjectAddressState { get; set; }
        public string SquareFeet { get; set; }
        public string ClientIndustry { get; set; }
        public string ProjectDelivery { get; set; }
        public string RealStateType { get; set; }
        public string Region { get; set; }
        public string LegalDocumentStatus { get; set; }
        public string AwardedDate { get; set; }
        public string LegalDocumentType { get; set; }
        public string PrincipalAdvisoryAgency { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        /// <summary>
        /// HardCost, SoftCost and TotalUsd are stored side by side; this class computes no sum
        /// between them.
        /// </summary>
        public decimal HardCost { get; set; }
        public decimal SoftCost { get; set; }
        public decimal TotalUsd { get; set; }
        public decimal TotalExpensesUsd { get; set; }
        public string SubDirectorName { get; set; }
        /// <summary>
        /// HasBroker is stored apart from BrokerName and BrokerPercentage; nothing here checks or
        /// clears those two when it is false.
        /// </summary>
        public bool HasBroker { get; set; }
        public string BrokerName { get; set; }
        public decimal BrokerPercentage { get; set; }
        // Listas (colecciones hijas)
        public List<ProjectClientTotalPaymentMonthly> MonthlyPaymentList { get; set; } = new();
    }
}
