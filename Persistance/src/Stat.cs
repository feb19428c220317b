/*
 * Carries one statistic record as plain settable properties with no checks; each string may be
 * null and Date holds DateTime.MinValue until set.
 */
using System;

/// <summary>
/// Statistique d'utilisation enregistrée par dbo.Log_AddStat.
/// </summary>
public class Stat
{
    public string Cabinet { get; set; }
    public string Licence { get; set; }
    public string Societe { get; set; }
    public string Certificat { get; set; }
    public string Categorie1 { get; set; }
    public string Categorie2 { get; set; }
    public string Categorie3 { get; set; }
    public string Categorie4 { get; set; }
    public string Type { get; set; }
    public DateTime Date { get; set; }
}
