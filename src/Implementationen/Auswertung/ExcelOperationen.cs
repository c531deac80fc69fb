/*
 * Opens an existing spreadsheet file for editing, picks one worksheet by its name, and reads or
 * writes single cells addressed by reference such as "B3". Init must succeed before any read or
 * write, because every cell access goes through the worksheet and workbook parts it stores in
 * fields. String writes go through a shared string table, which is looked up or created on first
 * use and reused for later writes. Close saves the string table, the worksheet and the package,
 * then releases them. Write errors are logged with the caller's user id and reported as false.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;
using ElvoNex;
using GlobaleDefinitionen;
using Implementationen.Interfaces.Auswertung;
using System;
using System.Globalization;
using System.Linq;

namespace Implementationen.Auswertung
{
    public class ExcelOperationen : IExcelOperationen
    {
        private SpreadsheetDocument _Document;
        private SharedStringTablePart _SharedStringTablePart;
        private WorksheetPart _WorksheetPart;
        private WorkbookPart _WorkbookPart;
        private ServerParameter _ServerParameter;
        /// <summary>
        /// Returns true only when the file opens and a sheet with exactly this name exists;
        /// exceptions are logged and give false.
        /// </summary>
        public bool Init(ServerParameter serverParameter, string datei, string tabelle)
        {
            // Stored before the try so that a failure inside can already log the caller's user id.
            _ServerParameter = serverParameter;
            try
            {
                _Document = SpreadsheetDocument.Open(datei, true);
                _WorkbookPart = _Document.WorkbookPart;
                var sheets = _WorkbookPart.Workbook.Descendants<Sheet>();
                var sheet = sheets.FirstOrDefault(s => s.Name == tabelle);
                if (sheet == null)
                {
                    return false;
                }
                // The sheet entry only holds a relationship id, which is resolved here to the
                // worksheet part that contains the cells.
                _WorksheetPart = (WorksheetPart)_WorkbookPart.GetPartById(sheet.Id);
                return true;
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception: exception, userId: _ErmittelUserId(), programmId: "IPOS");
            }
            return false;
        }
        /// <summary>
        /// Saves the in-memory string table and worksheet before the package is saved and closed,
        /// so cell edits reach the file; the fields are reset to null so a second call does
        /// nothing.
        /// </summary>
        public void Close()
        {
            if (_SharedStringTablePart != null && _SharedStringTablePart.SharedStringTable != null)
            {
                _SharedStringTablePart.SharedStringTable.Save();
                _SharedStringTablePart = null;
            }
            if (_WorksheetPart != null && _WorksheetPart.Worksheet != null)
            {
                _WorksheetPart.Worksheet.Save();
                _WorksheetPart = null;
            }
            if (_WorkbookPart != null)
            {
                _WorkbookPart = null;
            }
            if (_Document != null)
            {
                _Document.Save();
                _Document.Close();
                _Document = null;
            }
            GC.Collect();
        }
        /// <summary>
        /// Unlike the write methods, this does not catch exceptions, so a bad shared string index
        /// reaches the caller.
        /// </summary>
        public string HoleZelleninhalt(string referenz)
        {
            return _HoleZelleninhalt(referenz: referenz);
        }
        public bool SchreibeDatumInZelle(string zelle, DateTime wert)
        {
            try
            {
                return _SchreibeDatumInZelle(referenz: zelle, wert: wert);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception: exception, userId: _ErmittelUserId(), programmId: "IPOS");
            }
            return false;
        }
        public bool SchreibeStringInZelle(string zelle, string wert)
        {
            try
            {
                return _SchreibeStringInZelle(referenz: zelle, wert: wert);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception: exception, userId: _ErmittelUserId(), programmId: "IPOS");
            }
            return false;
        }
        public bool SchreibeDezimalInZelle(string zelle, decimal wert)
        {
            try
            {
                return _SchreibeDezimalZelle(referenz: zelle, wert: wert);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception: exception, userId: _ErmittelUserId(), programmId: "IPOS");
            }
            return false;
        }
        /// <summary>
        /// Only changes a cell that already exists; a reference without a cell gives false and
        /// nothing is created.
        /// </summary>
        private bool _SchreibeDatumInZelle(string referenz, DateTime wert)
        {
            var cell = _ErmittelZelle(referenz);
            if (cell == null)
            {
                return false;
            }
            cell.DataType = CellValues.Number;
            // The time of day is dropped and the date stored as an OLE Automation serial number;
            // for example 1900-01-01 14:30 becomes 2. Because the value is whole, the culture of
            // ToString adds no decimal separator.
            cell.CellValue = new CellValue(wert.Date.ToOADate().ToString());
            return true;
        }
        private bool _SchreibeStringInZelle(string referenz, string wert)
        {
            var cell = _ErmittelZelle(referenz);
            if (cell == null)
            {
                return false;
            }
            // Must run before the insert, since _FuegeStringEin works on the part held in the
            // field.
            _HoleSharedStringTablePart();
            var index = _FuegeStringEin(wert, _SharedStringTablePart);
            // The cell stores the table index, not the text itself.
            cell.CellValue = new CellValue(index.ToString());
            cell.DataType = new EnumValue<CellValues>(CellValues.SharedString);
            return true;
        }
        private bool _SchreibeDezimalZelle(string referenz, decimal wert)
        {
            var cell = _ErmittelZelle(referenz);
            if (cell == null)
            {
                return false;
            }
            // Formatted with a decimal point whatever the server culture is, e.g. 1234.5 becomes
            // "1234.5", since the file format expects that; a null DataType makes the cell a plain
            // number.
            cell.CellValue = new CellValue(wert.ToString(CultureInfo.CreateSpecificCulture("en-US")));
            cell.DataType = null;
            return true;
        }
        /// <summary>
        /// Uses the first existing string table part, or adds a new one when the workbook has none.
        /// </summary>
        private void _HoleSharedStringTablePart()
        {
            if (_SharedStringTablePart == null)
            {
                _SharedStringTablePart = _WorkbookPart.GetPartsOfType<SharedStringTablePart>().Any()
                    ? _WorkbookPart.GetPartsOfType<SharedStringTablePart>().First()
                    : _WorkbookPart.AddNewPart<SharedStringTablePart>();
            }
        }
        /// <summary>
        /// Scans every cell of the sheet and needs an exact text match of the reference; returns
        /// null when no cell carries it.
        /// </summary>
        private Cell _ErmittelZelle(string referenz)
        {
            return _WorksheetPart.Worksheet.Descendants<Cell>().FirstOrDefault(c => c.CellReference == referenz);
        }
        /// <summary>
        /// Returns the zero-based index of an item with the same text, so equal strings share one
        /// entry; otherwise appends one. With three non-matching items, i ends at 3, and the new
        /// item gets index 3.
        /// </summary>
        private int _FuegeStringEin(string text, SharedStringTablePart shareStringPart)
        {
            if (shareStringPart.SharedStringTable == null)
            {
                shareStringPart.SharedStringTable = new SharedStringTable();
            }
            var i = 0;
            foreach (SharedStringItem item in shareStringPart.SharedStringTable.Elements<SharedStringItem>())
            {
                if (item.InnerText == text)
                {
                    return i;
                }
                i++;
            }
            shareStringPart.SharedStringTable.AppendChild(new SharedStringItem(new Text(text)));
            return i;
        }
        /// <summary>
        /// Returns null for a missing cell; otherwise it resolves shared string indices to their
        /// text and maps boolean "0" to "FALSE" and any other value to "TRUE". Every other type
        /// gives the raw inner text.
        /// </summary>
        private string _HoleZelleninhalt(string referenz)
        {
            var cell = _ErmittelZelle(referenz);
            if (cell == null)
            {
                return null;
            }
            string value = cell.InnerText;
            if (cell.DataType != null)
            {
                SharedStringTablePart stringTable;
                switch (cell.DataType.Value)
                {
                    case CellValues.SharedString:
                        stringTable = _WorkbookPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();
                        if (stringTable != null)
                        { 
                            value = stringTable.SharedStringTable.ElementAt(int.Parse(value)).InnerText;
                        }
                        break;
                    case CellValues.Boolean:
                        switch (value)
                        {
                            case "0":
                                value = "FALSE";
                                break;
                            default:
                                value = "TRUE";
                                break;
                        }
                        break;
                }
            }
            return value;
        }
        /// <summary>
        /// Falls back to "User" when Init has not set server parameters.
        /// </summary>
        private string _ErmittelUserId()
        {
            if (_ServerParameter != null)
            {
                return _ServerParameter.UserId;
            }
            return "User";
        }
    }
}
