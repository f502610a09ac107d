using System.Globalization;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ManHours;

public class ManHoursPeriod
{
    public int Id { get; set; }
    public byte Month { get; set; }
    public short Year { get; set; }
    public byte Hours { get; set; }
    /// <summary>
    /// Default uplift of 43% applied on top of salary in SubtotalNorvatec.
    /// </summary>
    public decimal Percent { get; set; } = 0.43m;
    public DateTime DueDate { get; set; }
    public bool Closed { get; set; }
    public byte ReviewStep { get; set; }
    [JsonIgnore]
    public ICollection<ManHoursEmployee> Employees { get; set; } = [];

    public string Period => new DateTime(Year, Month, 1).ToString("MMM yyyy", new CultureInfo("es-US")).ToUpper();
    public byte StatusId
    {
        get
        {
            // While the due date is today or later the period reports Summary. After that, an open
            // period reports Opened and a closed one InProgress.
            if (DueDate >= DateTime.Today)
            {
                return (byte)Enums.ManHoursStatusEnum.Summary;
            }
            else
            {
                return Closed ? (byte)Enums.ManHoursStatusEnum.InProgress : (byte)Enums.ManHoursStatusEnum.Opened;
            }
        }
    }
}
