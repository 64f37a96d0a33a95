/*
 * A plain holder of a customer's identifier, name, address parts, tax numbers and other
 * identifier, all as unchecked strings. Importers fill it; for example, the 1.0 importer puts a
 * simple address's detail line into StreetName.
 */
namespace Converter.Invoice
{
    public class Customer
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string StreetName { get; set; }
        public string StreetType { get; set; }
        public string StreetNumber { get; set; }
        public string Building { get; set; }
        public string StairCase { get; set; }
        public string Floor { get; set; }
        public string Door { get; set; }
        public string TaxNumber { get; set; }
        public string EuVatNumber { get; set; }
        public string OtherId { get; set; }
    }
}
