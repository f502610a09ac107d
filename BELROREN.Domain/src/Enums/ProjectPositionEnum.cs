namespace BELROREN.Domain.Enums
{
    /// <summary>
    /// Project positions backed by int, numbered Director 1 through PmSupport 4.
    /// </summary>
    public enum ProjectPositionEnum
    {
        Director = 1,
        SubDirector,
        PmLeader,
        PmSupport
    }
}
