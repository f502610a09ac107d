namespace UseCases.ProjectUseCases.RequestHandlers;

/// <summary>
/// Ids of the Telnelor units that the forecast's Operational and Consulting filters name; they are
/// the units 1 to 3 (the project selection keeps the same units as TelnelorUnitId &lt;= 3).
/// </summary>
internal enum TelnelorUnitType
{
    Terreno = 1,
    Consulting = 2,
    Inmuebles = 3
}
