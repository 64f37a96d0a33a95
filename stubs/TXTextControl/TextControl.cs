// Stand-in for TX Text Control's TXTextControl.TextControl: shows a Word (.docx) document as plain
// text, one line per paragraph. With ApplicationFieldFormat.MSWord a MERGEFIELD reads as «name» for
// MailMerge to fill. Saves the lines as a simple PDF.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TXTextControl
{
    public class TextControl : TextBox
    {
        private const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        public TextControl()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
        }

        public StatusBar StatusBar { get; set; }

        public EditMode EditMode
        {
            set { ReadOnly = value == EditMode.ProtectedForm; }
        }

        public void Load(byte[] data, BinaryStreamType binaryStreamType)
        {
            Load(data, binaryStreamType, new LoadSettings());
        }

        /// <summary>
        /// binaryStreamType is ignored: the bytes are always opened as a .docx ZIP and only
        /// word/document.xml is read, while TX Text Control loads the format that BinaryStreamType
        /// names.
        /// </summary>
        public void Load(byte[] data, BinaryStreamType binaryStreamType, LoadSettings loadSettings)
        {
            var document = new XmlDocument();
            using (var zip = new ZipArchive(new MemoryStream(data)))
            using (var stream = zip.GetEntry("word/document.xml").Open())
            {
                document.Load(stream);
            }

            var ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("w", W);
            var lines = new List<string>();
            foreach (XmlNode paragraph in document.SelectNodes("//w:body//w:p", ns))
            {
                var text = new StringBuilder();
                AppendText(paragraph, text, loadSettings.ApplicationFieldFormat == ApplicationFieldFormat.MSWord);
                lines.Add(text.ToString());
            }
            Lines = lines.ToArray();
        }

        /// <summary>
        /// streamType is ignored and a PDF is always written, while TX Text Control saves in the
        /// format that StreamType names.
        /// </summary>
        public void Save(string path, StreamType streamType)
        {
            File.WriteAllBytes(path, ToPdf(Lines));
        }

        private static void AppendText(XmlNode node, StringBuilder text, bool fieldNames)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                switch (child.LocalName)
                {
                    case "t":
                        text.Append(child.InnerText);
                        break;
                    case "tab":
                        // Tab stops in the paragraph properties are also "tab" elements.
                        if (child.ParentNode.LocalName == "r")
                            text.Append('\t');
                        break;
                    case "fldSimple" when fieldNames:
                        // The instruction reads " MERGEFIELD name \* MERGEFORMAT ".
                        var instruction = ((XmlElement)child).GetAttribute("instr", W);
                        text.Append('«').Append(instruction.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]).Append('»');
                        break;
                    default:
                        AppendText(child, text, fieldNames);
                        break;
                }
            }
        }

        /// <summary>
        /// A4 pages of 60 Courier lines, Latin-1 text (other characters become '?').
        /// </summary>
        private static byte[] ToPdf(string[] lines)
        {
            const int linesPerPage = 60;
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>" };
            var kids = new StringBuilder();
            for (int first = 0; first == 0 || first < lines.Length; first += linesPerPage)
            {
                var content = new StringBuilder("BT /F1 9 Tf 11 TL 40 800 Td");
                foreach (var line in lines.Skip(first).Take(linesPerPage))
                {
                    content.Append(" (").Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\t", "    ")).Append(") '");
                }
                content.Append(" ET");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                kids.Append(objects.Count).Append(" 0 R ");
            }
            objects[1] = "<< /Type /Pages /Kids [" + kids + "] /Count " + (objects.Count - 3) / 2 + " >>";

            // Latin-1 has one byte per character, so string positions are the byte offsets.
            var pdf = new StringBuilder("%PDF-1.4\n");
            var xref = new StringBuilder();
            for (int i = 0; i < objects.Count; i++)
            {
                xref.Append(pdf.Length.ToString("D10")).Append(" 00000 n \n");
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xrefStart = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n").Append(xref)
                .Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xrefStart).Append("\n%%EOF\n");
            return Encoding.GetEncoding("iso-8859-1").GetBytes(pdf.ToString());
        }
    }
}
