namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Ids of the seeded TelnelorUnit rows that the Consulting project-employee report keeps.
    /// </summary>
    public enum GallenixUnitsEnum
    {
        ConstructionTelnelor = 1,
        PropertyManagment = 2,
        FacilityManagment = 7
    }
}
