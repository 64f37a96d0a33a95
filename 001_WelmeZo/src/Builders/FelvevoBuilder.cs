/*
 * Fills one customer record through chained setters, each storing the raw value and returning the
 * builder. The software type given to the constructor decides which record class is created, and
 * it is passed on to the supplier builder that produces the payment-mode code. Text is stored
 * uncut; the record's getters cut it to column width when read. Build returns the same instance
 * each time, so setter calls made after Build still change that record.
 */
namespace WelmeZo.Builders;

/// <summary>
/// Builds one customer record: the Wujegyke record for WUJEGYKE, the Ujegyke one otherwise.
/// </summary>
public class FelvevoBuilder
{
    /// <summary>
    /// Kept so WithJfizmod can hand the same software type to FelszallBuilder.
    /// </summary>
    private readonly AccountingSoftwareType softwareType;

    public FelvevoBuilder(AccountingSoftwareType softwareType)
    {
        this.softwareType = softwareType;
        // Any value other than WUJEGYKE gets the Ujegyke record; the Wujegyke subclass overrides
        // Ajto to cut at 2 characters instead of 6.
        Felvevo = softwareType == AccountingSoftwareType.WUJEGYKE ? new Wujegyke.Felvevo() : new Ujegyke.Felvevo();
    }

    private Ujegyke.Felvevo Felvevo { get; }

    public Ujegyke.Felvevo Build()
    {
        return Felvevo;
    }

    public FelvevoBuilder WithVsz(string value)
    {
        Felvevo.Vsz = value;
        return this;
    }

    public FelvevoBuilder WithVsznev(string value)
    {
        Felvevo.Vsznev = value;
        return this;
    }

    public FelvevoBuilder WithFokszam(string value)
    {
        Felvevo.Fokszam = value;
        return this;
    }

    public FelvevoBuilder WithIrszam(string value)
    {
        Felvevo.Irszam = value;
        return this;
    }

    public FelvevoBuilder WithHelyseg(string value)
    {
        Felvevo.Helyseg = value;
        return this;
    }

    public FelvevoBuilder WithUtca(string value)
    {
        Felvevo.Utca = value;
        return this;
    }

    public FelvevoBuilder WithKozter(string value)
    {
        Felvevo.Kozter = value;
        return this;
    }

    public FelvevoBuilder WithHazszam(string value)
    {
        Felvevo.Hazszam = value;
        return this;
    }

    public FelvevoBuilder WithEpulet(string value)
    {
        Felvevo.Epulet = value;
        return this;
    }

    public FelvevoBuilder WithLepcso(string value)
    {
        Felvevo.Lepcso = value;
        return this;
    }

    public FelvevoBuilder WithEmelet(string value)
    {
        Felvevo.Emelet = value;
        return this;
    }

    public FelvevoBuilder WithAjto(string value)
    {
        Felvevo.Ajto = value;
        return this;
    }

    public FelvevoBuilder WithAdoszam(string value)
    {
        Felvevo.Adoszam = value;
        return this;
    }

    public FelvevoBuilder WithEuadosz(string value)
    {
        Felvevo.Euadosz = value;
        return this;
    }

    public FelvevoBuilder WithEsehany(decimal value)
    {
        Felvevo.Esehany = value;
        return this;
    }

    public FelvevoBuilder WithEsemnap(EsemnapValue value)
    {
        // Stores value.ToString(); the Esemnap getter keeps only its first character.
        Felvevo.Esemnap = value.ToString();
        return this;
    }

    /// <summary>
    /// Same codes as the supplier's JFIZMOD.
    /// </summary>
    public FelvevoBuilder WithJfizmod(JfizmodValue value)
    {
        // Builds a throwaway supplier record only to reuse its JfizmodValue-to-code mapping, so
        // supplier and customer records get the same code.
        Felvevo.Jfizmod = new FelszallBuilder(softwareType).WithJfizmod(value).Build().Jfizmod;
        return this;
    }
}
