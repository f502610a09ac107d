/*
 * Records a described problem, who registered it, whether it is solved, and a timestamp that
 * defaults to local creation time.
 */
using System;

namespace BELROREN.Domain.POCOEntities;

public class Issue
{
    public int Id { get; set; }
    public string Description { get; set; }
    public DateTime DateTime { get; set; } = DateTime.Now;
    public string RegisteredBy { get; set; }
    public bool Solved { get; set; }
}
