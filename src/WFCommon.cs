/*
 * Holds process-wide settings that the dialogs share: the message box implementation, the current
 * user's rights and the main form, plus a string lookup with an option to ignore case.
 */
namespace DRAVALIN.WFCommonUsed;

public interface ICydetraMessageBox
{
    DialogResult Show(IWin32Window owner, string text);
}

[Flags]
public enum NamedUserRights
{
    None = 0,
    RunModeExchangingWordsSetting = 1
}

public static class WFCommon
{
    public static ICydetraMessageBox MessageBox { get; set; }

    public static Cursor CydetraWaitCursor => Cursors.WaitCursor;

    public static NamedUserRights UserRights { get; set; }

    /// <summary>
    /// Every bit of right must be set. Rights of 1 pass a check for 1, and a check for None always
    /// passes.
    /// </summary>
    public static bool UserHasPermission(NamedUserRights right) => (UserRights & right) == right;
}

public static class ObjectDepository
{
    public static Form SystemMainForm { get; set; }
}

public static class StringUtils
{
    public static bool IsExistInCollection(string[] collection, string value, bool ignoreCase) =>
        Array.Exists(collection, item => string.Compare(item, value, ignoreCase) == 0);
}
