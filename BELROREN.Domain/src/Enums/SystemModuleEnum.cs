namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// System areas backed by int, numbered from Project 1 to ProjectClientLegalDocument 9.
    /// </summary>
    public enum SystemModuleEnum
    {
        Project = 1,
        Client,
        Employee,
        Supplier,
        ManHours,
        ClientInvoice,
        Recognizance,
        SupplierInvoice,
        ProjectClientLegalDocument
    }
}
