/*
 * Stores mail template Content tied to one SystemModuleEnum module.
 */
using BELROREN.Domain.Enums;

namespace BELROREN.Domain.POCOEntities;

public class NotificationMailTemplate
{
    public int Id { get; set; }
    public string Content { get; set; }
    public SystemModuleEnum Module { get; set; }
}
