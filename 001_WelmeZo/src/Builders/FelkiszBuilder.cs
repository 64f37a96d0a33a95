using System;
using WelmeZo.Ujegyke;

namespace WelmeZo.Builders;

/// <summary>
/// Builds one outgoing invoice record; the record is the same for every accounting program.
/// </summary>
public class FelkiszBuilder
{
    private Felkisz Felkisz { get; } = new Felkisz();

    public Felkisz Build()
    {
        return Felkisz;
    }

    public FelkiszBuilder WithSzamla(string value)
    {
        Felkisz.Szamla = value;
        return this;
    }

    public FelkiszBuilder WithVsz(string value)
    {
        Felkisz.Vsz = value;
        return this;
    }

    public FelkiszBuilder WithAdoszam(string value)
    {
        Felkisz.Adoszam = value;
        return this;
    }

    public FelkiszBuilder WithVsznev(string value)
    {
        Felkisz.Vsznev = value;
        return this;
    }

    public FelkiszBuilder WithSzlaszam(string value)
    {
        Felkisz.Szlaszam = value;
        return this;
    }

    public FelkiszBuilder WithTeljdat(DateTime? value)
    {
        Felkisz.Teljdat = value;
        return this;
    }

    public FelkiszBuilder WithKibdat(DateTime? value)
    {
        Felkisz.Kibdat = value;
        return this;
    }

    public FelkiszBuilder WithEsedat(DateTime? value)
    {
        Felkisz.Esedat = value;
        return this;
    }

    /// <summary>
    /// Same codes as the supplier invoice's FIZMOD.
    /// </summary>
    public FelkiszBuilder WithFizmod(JfizmodValue value)
    {
        Felkisz.Fizmod = new FelbeszBuilder(AccountingSoftwareType.UJEGYKE).WithFizmod(value).Build().Fizmod;
        return this;
    }

    /// <summary>
    /// Fills VAT slot 1 to 4: VAT key, net amount, VAT amount and VAT collector.
    /// </summary>
    public FelkiszBuilder WithAfa(int slot, string afakod, decimal alap, decimal afa, string afagykod)
    {
        switch (slot)
        {
            case 1:
                (Felkisz.Afakod1, Felkisz.Alap1, Felkisz.Afa1, Felkisz.Afagykod1) = (afakod, alap, afa, afagykod);
                break;
            case 2:
                (Felkisz.Afakod2, Felkisz.Alap2, Felkisz.Afa2, Felkisz.Afagykod2) = (afakod, alap, afa, afagykod);
                break;
            case 3:
                (Felkisz.Afakod3, Felkisz.Alap3, Felkisz.Afa3, Felkisz.Afagykod3) = (afakod, alap, afa, afagykod);
                break;
            case 4:
                (Felkisz.Afakod4, Felkisz.Alap4, Felkisz.Afa4, Felkisz.Afagykod4) = (afakod, alap, afa, afagykod);
                break;
        }
        return this;
    }

    public FelkiszBuilder WithVegossz(decimal value)
    {
        Felkisz.Vegossz = value;
        return this;
    }

    public FelkiszBuilder WithKerekit(decimal value)
    {
        Felkisz.Kerekit = value;
        return this;
    }

    public FelkiszBuilder WithPenznem(string value)
    {
        Felkisz.Penznem = value;
        return this;
    }

    public FelkiszBuilder WithArfolyam(decimal value)
    {
        Felkisz.Arfolyam = value;
        return this;
    }

    /// <summary>
    /// "P" marks an invoice under cash accounting, as in FELBESZ.
    /// </summary>
    public FelkiszBuilder WithPfszla(bool value)
    {
        Felkisz.Pfszla = value ? "P" : string.Empty;
        return this;
    }

    /// <summary>
    /// "X" marks an invoice for the PTGSZLAH data supply.
    /// </summary>
    public FelkiszBuilder WithPtgszlah(bool value)
    {
        Felkisz.Ptgszlah = value ? "X" : string.Empty;
        return this;
    }
}
