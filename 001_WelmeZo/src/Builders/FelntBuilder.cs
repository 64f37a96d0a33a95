/*
 * Builds one Felnt record step by step for a chosen AccountingSoftwareType. The constructor
 * creates the concrete object once: Ujegyke.Felnt for UJEGYKE, and Wujegyke.Felnt for any other
 * value, UJEGYSZ included. Each With method writes one property on that same instance and returns
 * the builder, so calls can be chained. Build returns that instance itself, so a With call made
 * after Build still changes the returned object, and repeated Build calls return the same object.
 */
using WelmeZo.Ujegyke;
using WelmeZo.Wujegyke;

namespace WelmeZo.Builders;

public class FelntBuilder
{
    private readonly AccountingSoftwareType softwareType;

    public FelntBuilder(AccountingSoftwareType softwareType)
    {
        this.softwareType = softwareType;

        if (softwareType == AccountingSoftwareType.UJEGYKE)
        {
            Felnt = new Ujegyke.Felnt();
        }
        else
        {
            Felnt = new Wujegyke.Felnt();
        }
    }

    private Ujegyke.Felnt Felnt { get; }

    public Ujegyke.Felnt Build()
    {
        return Felnt;
    }

    #region UJEGYKE és WUJEGYKE
    
    public FelntBuilder WithNaplo(string value)
    {
        Felnt.Naplo = value;
        return this;
    }
    public FelntBuilder WithSorszam(string value)
    {
        Felnt.Sorszam = value;
        return this;
    }
    /// <summary>
    /// The enum is mapped to its one-letter string. The switch has no default, so a value outside T
    /// and K (for example, an int cast to TkValue) leaves Tk as it was.
    /// </summary>
    public FelntBuilder WithTk(TkValue value)
    {
        switch (value)
        {
            case TkValue.T:
                Felnt.Tk = "T";
                break;
            case TkValue.K:
                Felnt.Tk = "K";
                break;
        }
        return this;
    }
    public FelntBuilder WithFokszam(string value)
    {
        Felnt.Fokszam = value;
        return this;
    }
    public FelntBuilder WithOssz(decimal value)
    {
        Felnt.Ossz = value;
        return this;
    }
    public FelntBuilder WithAlapafa(string value)
    {
        Felnt.Alapafa = value;
        return this;
    }
    public FelntBuilder WithAfagykod(string value)
    {
        Felnt.Afagykod = value;
        return this;
    }
    public FelntBuilder WithAfakod(string value)
    {
        Felnt.Afakod = value;
        return this;
    }
    public FelntBuilder WithGyujto(string value)
    {
        Felnt.Gyujto = value;
        return this;
    }

    #endregion
}
