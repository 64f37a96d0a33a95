/*
 * Fills one Felfok through chained setters; Build returns the same instance on every call, so
 * setter calls made afterwards still change it.
 */
using WelmeZo.Ujegyke;

namespace WelmeZo.Builders;

/// <summary>
/// Builds one ledger account record.
/// </summary>
public class FelfokBuilder
{
    private Felfok Felfok { get; } = new Felfok();

    public Felfok Build()
    {
        return Felfok;
    }

    public FelfokBuilder WithFokszam(string value)
    {
        Felfok.Fokszam = value;
        return this;
    }

    public FelfokBuilder WithFoknev(string value)
    {
        Felfok.Foknev = value;
        return this;
    }
}
