using Converter.Invoice.View;
using System;

namespace Converter.Invoice.Logic
{
    /// <summary>
    /// Writes the export files of the imported invoices into the company folder. Not written yet:
    /// every step throws, so the export form reports the export as failed.
    /// </summary>
    public class ExportFilesGenerator
    {
        private readonly InvoiceExportParameters exportParameters;

        public ExportFilesGenerator(InvoiceExportParameters exportParameters)
        {
            this.exportParameters = exportParameters;
        }

        public void GenerateExportFilesContent() => throw new NotImplementedException();

        public void CreateFelvevoDbfFile() => throw new NotImplementedException();

        public void CreateFelkiszDbfFile() => throw new NotImplementedException();

        public void CreateFelnfDbfFile() => throw new NotImplementedException();

        public void CreateFelntDbfFile() => throw new NotImplementedException();

        public void CreateFelfokDbfFile() => throw new NotImplementedException();
    }
}
