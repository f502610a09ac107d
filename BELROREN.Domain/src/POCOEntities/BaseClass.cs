/*
 * Shared base that gives derived entities an integer Id and a GeneralStatusEnum Status.
 */
using BELROREN.Domain.Enums;

namespace BELROREN.Domain.POCOEntities;

public class BaseClass
{
    public int Id { get; set; }
    public GeneralStatusEnum Status { get; set; }
}
