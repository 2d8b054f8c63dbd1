/*
 * Runs the dialogs' message loop on a background STA thread and declares the operations a
 * user-interface proxy must supply, together with a process-wide data-server slot. The base
 * constructor blocks until InitPopupForm signals the event it is given, so overrides must call Set
 * on it. These overrides run before the derived constructor body.
 */
namespace DRAVALIN.Proxies;

public abstract class UIProxyBase
{
    protected Form splashWindow, popupWindow;

    protected UIProxyBase(bool createSplashForm)
    {
        ManualResetEvent waiting = new(false);
        Thread thread = new(() =>
        {
            if (createSplashForm)
            {
                InitSplashForm(null);
                // InitSplashForm must assign splashWindow, because the splash is shown right after
                // it returns.
                splashWindow.Show();
            }
            InitPopupForm(waiting);
            // This loop has no main form and keeps the splash and popup responsive while the
            // constructor's caller continues on its own thread.
            Application.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        waiting.WaitOne();
    }

    protected void AddShownForm(Form form)
    {
        // Mono ignores Close on a form that a dialog disables.
        form.Shown += delegate
        {
            // Invoke runs Dispose on the loop thread that owns the splash. The null check and the
            // reset mean only the first form to be shown does this.
            splashWindow?.Invoke(new MethodInvoker(splashWindow.Dispose));
            splashWindow = null;
        };
    }

    public abstract void InitSplashForm(ManualResetEvent waiting);
    public abstract void InitPopupForm(ManualResetEvent waiting);
    public abstract void ModifyTable(string tableName, string editingFields, string formTitle, bool allowEdit, Control parentControl);
    public abstract bool Logon(ref string userName, out string userPassword, bool allowEmptyPassword, string[] selectList, string formTitle);
    public abstract bool UserNewPassword(out string oldPassword, out string newPassword);
    public abstract int SelectGroundId(Collection<string> availableId, string dxdDrawName, string title);
    public abstract TaskPrintChoice PrintParameterModify(TaskPrintInfo printJobInfo, bool canResetPrintNumber);
    public abstract void RunningModeEditFormShow(Control parentCtrl);
}

public abstract class WFServerProxyBase
{
    public static WFServerProxyBase CurrentServer { get; set; }
    public abstract DataTable GetTableForEdit(string tableName);
    public abstract bool WriteTable(DataTable table);
}
