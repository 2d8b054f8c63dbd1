/*
 * Holds print-job data and the print dialog's outcomes, in the order Cancel 0, Print 1,
 * ResetPrintNumber 2.
 */
namespace DRAVALIN.UTCommonDlg;

public class TaskPrintInfo
{
    public DataTable ParameterTable;
    public bool Reprint;
    public int PrintNumber;
    public string WorksheetId;
}

public enum TaskPrintChoice
{
    Cancel,
    Print,
    ResetPrintNumber
}
