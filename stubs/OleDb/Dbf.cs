// Stand-in for the Jet 4.0 "dBASE III" and VFPOLEDB providers' storage: runs the SQL forms the program
// uses (CREATE TABLE, INSERT with positional parameters, SELECT) on dBASE III files, text in code page 852.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class Dbf
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private static readonly Regex createRegex = new Regex(@"^\s*CREATE\s+TABLE\s+(\w+)\s*\((.*)\)\s*$", Options);
        private static readonly Regex columnRegex = new Regex(@"(\w+)\s+(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?", Options);
        private static readonly Regex insertRegex = new Regex(@"^\s*INSERT\s+INTO\s+(\w+)\s*\(([^)]*)\)\s*VALUES", Options);
        private static readonly Regex selectRegex = new Regex(@"^\s*SELECT\s+(.+?)\s+FROM\s+(\w+)\s*$", Options);
        private static readonly Regex selectItemRegex = new Regex(@"^\s*(?:CAST\s*\(\s*(\w+)\s+AS\s+W\s*\)|(\w+))(?:\s+AS\s+(\w+))?\s*$", Options);
        private static readonly Encoding encoding = Encoding.GetEncoding(852);
        private static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

        private class Field
        {
            public string Name;
            public char Type;
            public int Width;
            public int Decimals;
            public int Offset;
        }

        /// <summary>
        /// Only CREATE TABLE and INSERT INTO are run in this stub, and any other statement, such as
        /// UPDATE, DELETE or DROP TABLE, throws NotSupportedException; the Jet and VFP providers
        /// execute those statements too.
        /// </summary>
        public static int Execute(string folder, string sql, List<object> values)
        {
            var create = createRegex.Match(sql);
            if (create.Success) return Create(folder, create.Groups[1].Value, create.Groups[2].Value);
            var insert = insertRegex.Match(sql);
            if (insert.Success) return Insert(folder, insert.Groups[1].Value, insert.Groups[2].Value.Split(',').Select(c => c.Trim()).ToArray(), values);
            throw new NotSupportedException(sql);
        }

        private static int Create(string folder, string table, string columns)
        {
            if (Find(folder, table) != null) throw new IOException($"A {table} tábla már létezik!");
            var fields = new List<Field>();
            int offset = 1;
            foreach (Match column in columnRegex.Matches(columns))
            {
                var type = column.Groups[2].Value.ToLowerInvariant();
                var field = new Field { Name = column.Groups[1].Value.ToUpperInvariant(), Offset = offset };
                if (type == "char") { field.Type = 'C'; field.Width = int.Parse(column.Groups[3].Value); }
                else if (type == "decimal" || type == "numeric")
                {
                    // Without a size the column gets Jet's default decimal size: 18 digits, no decimals.
                    field.Type = 'N';
                    field.Width = column.Groups[3].Success ? int.Parse(column.Groups[3].Value) : 18;
                    field.Decimals = column.Groups[4].Success ? int.Parse(column.Groups[4].Value) : 0;
                }
                else if (type == "date") { field.Type = 'D'; field.Width = 8; }
                else if (type == "logical") { field.Type = 'L'; field.Width = 1; }
                else throw new NotSupportedException(column.Value);
                fields.Add(field);
                offset += field.Width;
            }

            using (var writer = new BinaryWriter(File.Create(Path.Combine(folder, table.ToLowerInvariant() + ".dbf"))))
            {
                writer.Write((byte)0x03);
                WriteDateAndCount(writer, 0);
                writer.Write((short)(33 + 32 * fields.Count));
                writer.Write((short)offset);
                writer.Write(new byte[17]);
                writer.Write((byte)0x64);   // language driver: code page 852
                writer.Write(new byte[2]);
                foreach (var field in fields)
                {
                    var name = new byte[11];
                    Encoding.ASCII.GetBytes(field.Name, 0, Math.Min(field.Name.Length, 10), name, 0);
                    writer.Write(name);
                    writer.Write((byte)field.Type);
                    writer.Write(new byte[4]);
                    writer.Write((byte)field.Width);
                    writer.Write((byte)field.Decimals);
                    writer.Write(new byte[14]);
                }
                writer.Write((byte)0x0D);
                writer.Write((byte)0x1A);
            }
            return 0;
        }

        private static int Insert(string folder, string table, string[] columns, List<object> values)
        {
            if (columns.Length != values.Count) throw new InvalidOperationException("Egy vagy több paraméter értéke hiányzik!");
            using (var stream = new FileStream(FindOrThrow(folder, table), FileMode.Open, FileAccess.ReadWrite))
            {
                var fields = ReadHeader(stream, out int count, out int headerLength, out int recordLength);
                var unknown = columns.FirstOrDefault(c => !fields.Any(f => f.Name.Equals(c, StringComparison.OrdinalIgnoreCase)));
                if (unknown != null) throw new ArgumentException($"Ismeretlen mező: {unknown}");
                var record = new StringBuilder(" ");
                foreach (var field in fields)
                {
                    int index = Array.FindIndex(columns, c => c.Equals(field.Name, StringComparison.OrdinalIgnoreCase));
                    record.Append(Format(field, index < 0 ? null : values[index]));
                }

                stream.Position = headerLength + (long)count * recordLength;
                var bytes = encoding.GetBytes(record.ToString());
                stream.Write(bytes, 0, bytes.Length);
                stream.WriteByte(0x1A);
                stream.Position = 1;
                WriteDateAndCount(new BinaryWriter(stream), count + 1);
            }
            return 1;
        }

        public static int Select(string folder, string sql, DataTable dataTable)
        {
            var select = selectRegex.Match(sql);
            // Only "SELECT columns FROM table" is understood here, with no WHERE, ORDER BY or
            // JOIN, which the providers support; every record not marked deleted is returned.
            if (!select.Success) throw new NotSupportedException(sql);
            using (var stream = File.OpenRead(FindOrThrow(folder, select.Groups[2].Value)))
            {
                var fields = ReadHeader(stream, out int count, out int headerLength, out int recordLength);
                var columns = new List<(Field Field, string Name, bool Blob)>();
                if (select.Groups[1].Value.Trim() == "*")
                {
                    columns.AddRange(fields.Select(f => (f, f.Name, false)));
                }
                else
                {
                    foreach (var item in select.Groups[1].Value.Split(','))
                    {
                        var match = selectItemRegex.Match(item);
                        var name = match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value;
                        var field = fields.FirstOrDefault(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                            ?? throw new ArgumentException($"Ismeretlen mező: {item.Trim()}");
                        columns.Add((field, match.Groups[3].Success ? match.Groups[3].Value : name, match.Groups[1].Success));
                    }
                }

                foreach (var column in columns.Where(c => !dataTable.Columns.Contains(c.Name)))
                {
                    var type = column.Blob ? typeof(byte[]) : column.Field.Type == 'C' ? typeof(string)
                        : column.Field.Type == 'D' ? typeof(DateTime) : column.Field.Type == 'L' ? typeof(bool) : typeof(decimal);
                    dataTable.Columns.Add(column.Name, type);
                }

                var record = new byte[recordLength];
                int rows = 0;
                stream.Position = headerLength;
                for (int i = 0; i < count && stream.Read(record, 0, recordLength) == recordLength; i++)
                {
                    if (record[0] == '*') continue;
                    var row = dataTable.NewRow();
                    foreach (var column in columns)
                    {
                        row[column.Name] = column.Blob
                            ? record.Skip(column.Field.Offset).Take(column.Field.Width).ToArray()
                            : Parse(column.Field, encoding.GetString(record, column.Field.Offset, column.Field.Width));
                    }
                    dataTable.Rows.Add(row);
                    rows++;
                }
                return rows;
            }
        }

        private static string Format(Field field, object value)
        {
            if (value == null || value is DBNull) return new string(' ', field.Width);
            switch (field.Type)
            {
                case 'C':
                    var text = Convert.ToString(value, invariant);
                    return text.Length > field.Width ? text.Substring(0, field.Width) : text.PadRight(field.Width);
                case 'N':
                    var number = Convert.ToDecimal(value, invariant).ToString("F" + field.Decimals, invariant);
                    if (number.Length > field.Width) throw new OverflowException($"A {field.Name} mezőbe nem fér el: {number}");
                    return number.PadLeft(field.Width);
                case 'D':
                    return ((DateTime)value).ToString("yyyyMMdd", invariant);
                default:
                    return Convert.ToBoolean(value) ? "T" : "F";
            }
        }

        private static object Parse(Field field, string text)
        {
            if (field.Type == 'C') return text.TrimEnd();
            if (field.Type == 'L') return "TtYy".IndexOf(text[0]) >= 0 ? true : "FfNn".IndexOf(text[0]) >= 0 ? (object)false : DBNull.Value;
            if (text.Trim().Length == 0) return DBNull.Value;
            if (field.Type == 'D') return DateTime.ParseExact(text, "yyyyMMdd", invariant);
            if (field.Type == 'N' || field.Type == 'F') return decimal.Parse(text, NumberStyles.Float, invariant);
            // Memo and other field types throw in this stub, while the providers read them.
            throw new NotSupportedException($"A {field.Name} mező típusa ({field.Type}) nem olvasható.");
        }

        private static List<Field> ReadHeader(Stream stream, out int count, out int headerLength, out int recordLength)
        {
            var reader = new BinaryReader(stream);
            stream.Position = 4;
            count = reader.ReadInt32();
            headerLength = reader.ReadInt16();
            recordLength = reader.ReadInt16();
            var fields = new List<Field>();
            int offset = 1;
            stream.Position = 32;
            for (var descriptor = reader.ReadBytes(32); descriptor[0] != 0x0D; descriptor = reader.ReadBytes(32))
            {
                var field = new Field { Name = Encoding.ASCII.GetString(descriptor, 0, 11).TrimEnd('\0'), Type = (char)descriptor[11], Width = descriptor[16], Decimals = descriptor[17], Offset = offset };
                fields.Add(field);
                offset += field.Width;
            }
            return fields;
        }

        private static void WriteDateAndCount(BinaryWriter writer, int count)
        {
            var today = DateTime.Today;
            writer.Write(new[] { (byte)(today.Year - 1900), (byte)today.Month, (byte)today.Day });
            writer.Write(count);
        }

        private static string Find(string folder, string table)
        {
            return Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileName(f).Equals(table + ".dbf", StringComparison.OrdinalIgnoreCase));
        }

        private static string FindOrThrow(string folder, string table)
        {
            return Find(folder, table) ?? throw new FileNotFoundException($"A {table} tábla nem található!", Path.Combine(folder, table));
        }
    }
}
