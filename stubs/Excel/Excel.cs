// Stand-in for Microsoft.Office.Interop.Excel, the interop assembly of Excel, which comes from no
// served package. Excel is a host program: the screens start it from its class id and drive it
// through these interfaces, which Excel itself implements. Only the members Visao calls are here.
// Mono has no COM, so on this machine starting Excel throws and nothing implements them.

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        Workbooks Workbooks { get; }
        bool Visible { get; set; }
    }

    public interface Workbooks
    {
        Workbook Add(object Template);
    }

    public interface Workbook
    {
        Sheets Worksheets { get; }
        void SaveAs(object Filename);
        void Close(object SaveChanges);
    }

    public interface Sheets
    {
        object this[object Index] { get; }
    }

    public interface Worksheet
    {
        Range Cells { get; }
    }

    public interface Range
    {
        object this[object RowIndex, object ColumnIndex] { get; set; }
    }
}
