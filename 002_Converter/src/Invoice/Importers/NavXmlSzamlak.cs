/*
 * Maps the NAV invoice export to classes that XmlSerializer fills in
 * HufNavXmlImporter.ReadImportFile. szamlak is the root, and each szamla_tipus is one invoice with
 * its header, customer, optional block and summary. Properties without attributes bind to child
 * elements of the same name, so renaming a property leaves its element unread.
 */
using System;
using System.Xml.Serialization;

namespace Converter.Invoice.Importers
{
    // NAV XML invoice export of the 23/2014. NGM decree (namespace http://schemas.nav.gov.hu/2013/szamla);
    // only the elements the importers read.

    [XmlRoot("szamlak", Namespace = "http://schemas.nav.gov.hu/2013/szamla", IsNullable = false)]
    public class szamlak
    {
        /// <summary>
        /// XmlElement without a wrapper binds each szamla child of the root as one array item.
        /// </summary>
        [XmlElement("szamla")]
        public szamla_tipus[] szamla { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
    public class szamla_tipus
    {
        public fejlec_tipus fejlec { get; set; }
        public vevo_tipus vevo { get; set; }
        public nem_kotelezo_tipus nem_kotelezo { get; set; }
        public osszesites_tipus osszesites { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
    public class fejlec_tipus
    {
        public string szlasorszam { get; set; }

        /// <summary>
        /// DataType "date" reads an xs:date value with midnight as its time, which the importer
        /// then compares against the inclusive date range.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime szladatum { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime teljdatum { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
    public class vevo_tipus
    {
        public string vevokod { get; set; }
        public string nev { get; set; }
        public cim_tipus cim { get; set; }
        public string adoszam { get; set; }
        public string kozadoszam { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
    public class cim_tipus
    {
        public string iranyitoszam { get; set; }
        public string telepules { get; set; }
        public string kozterulet_neve { get; set; }
        public string kozterulet_jellege { get; set; }
        public string hazszam { get; set; }
        public string epulet { get; set; }
        public string lepcsohaz { get; set; }
        public string szint { get; set; }
        public string ajto { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
    public class nem_kotelezo_tipus
    {
        [XmlElement(DataType = "date")]
        public DateTime fiz_hatarido { get; set; }

        public string fiz_mod { get; set; }
        public string penznem { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
    public class osszesites_tipus
    {
        /// <summary>
        /// The repeated afarovat elements sit directly in the summary, one per VAT rate; the
        /// importer's null check covers a summary without them.
        /// </summary>
        [XmlElement("afarovat")]
        public afarovat_tipus[] afarovat { get; set; }

        public vegosszeg_tipus vegosszeg { get; set; }
    }

    /// <summary>
    /// adokulcs is a whole percentage, e.g. 27.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
    public class afarovat_tipus
    {
        /// <summary>
        /// The importer adds these three amounts to the VAT row of the rate chosen from adokulcs.
        /// </summary>
        public decimal nettoar { get; set; }
        public decimal adokulcs { get; set; }
        public decimal adoertek { get; set; }
        public decimal bruttoar { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/2013/szamla")]
    public class vegosszeg_tipus
    {
        /// <summary>
        /// These are the invoice's grand totals; the importer takes net and gross from here and
        /// uses their difference as the VAT total.
        /// </summary>
        public decimal nettoarossz { get; set; }
        public decimal bruttoarossz { get; set; }
    }
}
