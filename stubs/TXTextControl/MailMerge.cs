// Stand-in for TX Text Control's TXTextControl.DocumentServer.MailMerge: fills the «name» fields
// of the TextControl's text. A merge block is the lines between the paragraphs
// «BlockStart:TABLE» and «BlockEnd:TABLE»; it is repeated for each row of that table.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace TXTextControl.DocumentServer
{
    public class MailMerge : Component
    {
        private static readonly Regex fieldRegex = new Regex("«([^»]+)»");

        public MailMerge(IContainer container)
        {
            container.Add(this);
        }

        public TextControl TextComponent { get; set; }

        public void MergeBlocks(DataSet mergeData)
        {
            var lines = TextComponent.Lines.ToList();
            var merged = new List<string>();
            for (int i = 0; i < lines.Count; i++)
            {
                var start = Regex.Match(lines[i], "^«BlockStart:(.+)»$");
                if (!start.Success)
                {
                    merged.Add(lines[i]);
                    continue;
                }

                var table = start.Groups[1].Value;
                int end = lines.IndexOf("«BlockEnd:" + table + "»", i);
                var block = lines.GetRange(i + 1, end - i - 1);
                foreach (DataRow row in mergeData.Tables[table].Rows)
                {
                    merged.AddRange(block.Select(line => Fill(line, row)));
                }
                i = end;
            }
            TextComponent.Lines = merged.ToArray();
        }

        /// <summary>
        /// Fills the fields from the table's first row; the invoice head has only one.
        /// </summary>
        public void Merge(DataTable mergeData, bool append)
        {
            TextComponent.Lines = TextComponent.Lines.Select(line => Fill(line, mergeData.Rows[0])).ToArray();
        }

        /// <summary>
        /// A field without a column of that name is left as it is; DBNull gives empty text.
        /// </summary>
        private static string Fill(string line, DataRow row)
        {
            return fieldRegex.Replace(line, m => row.Table.Columns.Contains(m.Groups[1].Value) ? Convert.ToString(row[m.Groups[1].Value]) : m.Value);
        }
    }
}
