/*
 * Assembles one Felszall record for the chosen AccountingSoftwareType through chained With calls.
 * The constructor picks the concrete class once (Ujegyke, Wujegyke or Ujegysz) and holds it behind
 * the Ujegyke.Felszall type. In a few setters, the stored softwareType decides whether a value
 * goes to a variant-only member or is encoded as a string on the shared member. Most With methods
 * assign one property unchanged, while the enum and bool setters turn choices into short codes
 * such as "1", "B", "I" or "X". Build hands back the same instance the setters keep changing.
 */
using System;
using WelmeZo.Ujegyke;
using WelmeZo.Wujegyke;

namespace WelmeZo.Builders;

public class FelszallBuilder
{
    private readonly AccountingSoftwareType softwareType;

    /// <summary>
    /// Only UJEGYKE and WUJEGYKE are tested. Every other value, UJEGYSZ included, produces an
    /// Ujegysz.Felszall.
    /// </summary>
    public FelszallBuilder(AccountingSoftwareType softwareType)
    {
        this.softwareType = softwareType;

        if (softwareType == AccountingSoftwareType.UJEGYKE)
        {
            Felszall = new Ujegyke.Felszall();
        }
        else if (softwareType == AccountingSoftwareType.WUJEGYKE)
        {
            Felszall = new Wujegyke.Felszall();
        }
        else
        {
            Felszall = new Ujegysz.Felszall();
        }
    }

    /// <summary>
    /// Typed as Ujegyke.Felszall so the shared setters work for every variant. Members that exist
    /// only on a variant need a cast, as in WithOrszag, WithSzvkulf and WithMgosterm.
    /// </summary>
    private Ujegyke.Felszall Felszall { get; }

    /// <summary>
    /// Returns the live instance, not a copy, so the builder and the caller share one object.
    /// </summary>
    public Ujegyke.Felszall Build()
    {
        return Felszall;
    }

    #region UJEGYKE, WUJEGYKE és UJEGYSZ
    
    /// <summary>
    /// These plain setters do no checks of their own and pass the argument straight to the
    /// property.
    /// </summary>
    public FelszallBuilder WithVsz(string value)
    {
        Felszall.Vsz = value;

        return this;
    }
    public FelszallBuilder WithVsznev(string value)
    {
        Felszall.Vsznev = value;

        return this;
    }
    public FelszallBuilder WithFokszam(string value)
    {
        Felszall.Fokszam = value;

        return this;
    }
    public FelszallBuilder WithFokszam2(string value)
    {
        Felszall.Fokszam2 = value;

        return this;
    }
    /// <summary>
    /// Only WUJEGYKE writes the value, through a cast to Wujegyke.Felszall. For UJEGYKE and UJEGYSZ
    /// the value is dropped, and the builder is still returned for chaining.
    /// </summary>
    public FelszallBuilder WithOrszag(string value)
    {
        if (softwareType == AccountingSoftwareType.WUJEGYKE)
        {
            ((Wujegyke.Felszall)Felszall).Orszag = value;
        }

        return this;
    }
    public FelszallBuilder WithIrszam(string value)
    {
        Felszall.Irszam = value;

        return this;
    }
    public FelszallBuilder WithHelyseg(string value)
    {
        Felszall.Helyseg = value;

        return this;
    }
    public FelszallBuilder WithUtca(string value)
    {
        Felszall.Utca = value;

        return this;
    }
    public FelszallBuilder WithKozter(string value)
    {
        Felszall.Kozter = value;

        return this;
    }
    public FelszallBuilder WithHazszam(string value)
    {
        Felszall.Hazszam = value;

        return this;
    }
    public FelszallBuilder WithEpulet(string value)
    {
        Felszall.Epulet = value;

        return this;
    }
    public FelszallBuilder WithLepcso(string value)
    {
        Felszall.Lepcso = value;

        return this;
    }
    public FelszallBuilder WithEmelet(string value)
    {
        Felszall.Emelet = value;

        return this;
    }
    public FelszallBuilder WithAjto(string ajto)
    {
        Felszall.Ajto = ajto;

        return this;
    }
    public FelszallBuilder WithSzvnev(string value)
    {
        Felszall.Szvnev = value;

        return this;
    }
    public FelszallBuilder WithBanksz95(string value)
    {
        Felszall.Banksz95 = value;

        return this;
    }
    /// <summary>
    /// UJEGYKE stores a string marker on the shared property. Every other type, UJEGYSZ included,
    /// casts the instance to Wujegyke.Felszall and sets its bool Szvkulf. That cast succeeds only
    /// if the object made in the constructor is a Wujegyke.Felszall or derives from it; otherwise
    /// it throws InvalidCastException.
    /// </summary>
    public FelszallBuilder WithSzvkulf(bool value)
    {
        if (softwareType == AccountingSoftwareType.UJEGYKE)
        {
            // For example, true stores "X" and false stores an empty string.
            Felszall.Szvkulf = value
                ? "X"
                : string.Empty;
        }
        else
        {
            ((Wujegyke.Felszall)Felszall).Szvkulf = value;
        }

        return this;
    }
    public FelszallBuilder WithSwift(string value)
    {
        Felszall.Swift = value;

        return this;
    }
    public FelszallBuilder WithAdoszam(string value)
    {
        Felszall.Adoszam = value;

        return this;
    }
    public FelszallBuilder WithCsopszam(string value)
    {
        Felszall.Csopszam = value;

        return this;
    }
    public FelszallBuilder WithEuadosz(string euadosz)
    {
        Felszall.Euadosz = euadosz;
        
        return this;
    }
    public FelszallBuilder WithTelefon(string value)
    {
        Felszall.Telefon = value;

        return this;
    }
    public FelszallBuilder WithFax(string value)
    {
        Felszall.Fax = value;

        return this;
    }
    public FelszallBuilder WithEmail(string value)
    {
        Felszall.Email = value;

        return this;
    }
    public FelszallBuilder WithEsehany(decimal value)
    {
        Felszall.Esehany = value;

        return this;
    }
    /// <summary>
    /// B becomes "B" and N becomes "N". Any value outside the enum (for example, an int cast to
    /// EsemnapValue) reaches the default branch and clears the field to an empty string.
    /// </summary>
    public FelszallBuilder WithEsemnap(EsemnapValue value)
    {
        switch (value)
        {
            case EsemnapValue.B:
                Felszall.Esemnap = "B";
                break;
            case EsemnapValue.N:
                Felszall.Esemnap = "N";
                break;
            default:
                Felszall.Esemnap = string.Empty;
                break;
        }

        return this;
    }
    /// <summary>
    /// The first eight members, COLLECTION through OTHER, map in order to "1" through "8". The rest
    /// map to letters: for example, CARD gives "B", and BARTEL gives "T" even though it follows
    /// VOUCHER ("U"). There is no default branch, so an undefined value leaves Jfizmod unchanged.
    /// </summary>
    public FelszallBuilder WithJfizmod(JfizmodValue value)
    {
        switch (value)
        {
            case JfizmodValue.COLLECTION:
                Felszall.Jfizmod = "1";
                break;
            case JfizmodValue.TRANSFER:
                Felszall.Jfizmod = "2";
                break;
            case JfizmodValue.CHEQUE:
                Felszall.Jfizmod = "3";
                break;
            case JfizmodValue.CASH:
                Felszall.Jfizmod = "4";
                break;
            case JfizmodValue.CASH_ON_DELIVERY:
                Felszall.Jfizmod = "5";
                break;
            case JfizmodValue.CREDIT_CARD:
                Felszall.Jfizmod = "6";
                break;
            case JfizmodValue.COMPENSATION:
                Felszall.Jfizmod = "7";
                break;
            case JfizmodValue.OTHER:
                Felszall.Jfizmod = "8";
                break;
            case JfizmodValue.CARD:
                Felszall.Jfizmod = "B";
                break;
            case JfizmodValue.DEFERRED_CASH_PAYMENT:
                Felszall.Jfizmod = "H";
                break;
            case JfizmodValue.PAYPAL:
                Felszall.Jfizmod = "P";
                break;
            case JfizmodValue.BARION:
                Felszall.Jfizmod = "R";
                break;
            case JfizmodValue.SZEP_CARD:
                Felszall.Jfizmod = "S";
                break;
            case JfizmodValue.VOUCHER:
                Felszall.Jfizmod = "U";
                break;
            case JfizmodValue.BARTEL:
                Felszall.Jfizmod = "T";
                break;
        }

        return this;
    }
    /// <summary>
    /// true stores "I" and false stores an empty string. WithPzforg uses the same encoding.
    /// </summary>
    public FelszallBuilder WithKatasceg(bool value)
    {
        Felszall.Katasceg = value
            ? "I"
            : string.Empty;

        return this;
    }
    public FelszallBuilder WithPzforg(bool value)
    {
           Felszall.Pzforg = value
               ? "I"
               : string.Empty;

        return this;
    }
    /// <summary>
    /// This follows the same split as WithSzvkulf, with "I" as the marker. UJEGYKE stores "I" or an
    /// empty string, and other types cast to Wujegyke.Felszall and set its bool Mgosterm.
    /// </summary>
    public FelszallBuilder WithMgosterm(bool value)
    {
        if (softwareType == AccountingSoftwareType.UJEGYKE)
        {
            Felszall.Mgosterm =  value
                ? "I"
                : string.Empty;
        }
        else
        {
            ((Wujegyke.Felszall)Felszall).Mgosterm = value;
        }

        return this;
    }
    public FelszallBuilder WithOstermig(string value)
    {
        Felszall.Ostermig = value;

        return this;
    }
    public FelszallBuilder WithCsalgazd(string value)
    {
        Felszall.Csalgazd = value;

        return this;
    }
    public FelszallBuilder WithRegszam(string value)
    {
        Felszall.Regszam = value;

        return this;
    }
    /// <summary>
    /// NOT_DEFINED clears the field to an empty string, MAN gives "1" and WOMAN gives "2". With no
    /// default branch, any other value leaves Neme unchanged.
    /// </summary>
    public FelszallBuilder WithNeme(NemeValue value)
    {
        switch (value)
        {
            case NemeValue.NOT_DEFINED:
                Felszall.Neme = string.Empty;
                break;
            case NemeValue.MAN:
                Felszall.Neme = "1";
                break;
            case NemeValue.WOMAN:
                Felszall.Neme = "2";
                break;
        }

        return this;
    }
    public FelszallBuilder WithLeanynev(string value)
    {
        Felszall.Leanynev = value;

        return this;
    }
    public FelszallBuilder WithAnyja(string value)
    {
        Felszall.Anyja = value;

        return this;
    }
    public FelszallBuilder WithSzulhely(string value)
    {
        Felszall.Szulhely = value;

        return this;
    }
    /// <summary>
    /// The nullable value is passed through as is, so null is written like any other value.
    /// </summary>
    public FelszallBuilder WithSzulido(DateTime? value)
    {
        Felszall.Szulido = value;

        return this;
    }
    public FelszallBuilder WithAdoazon(string value)
    {
        Felszall.Adoazon = value;

        return this;
    }
    #endregion
}
